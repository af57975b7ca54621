namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using Valdano.CascadedSettings;

  /// <summary>
  /// Contains the standard CellEditor expansions.
  /// </summary>
  public class TcCellContexts : TcContexts
  {
    /// <summary>
    /// The persistent user string
    /// </summary>
    public const string PersistentUser = "PersistentUser";
  }
}
