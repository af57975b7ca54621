namespace Valdano.DradaRio.Cell.TechnologyBase.TaskPanel
{
  /// <summary>
  /// Definition of a task panel item.
  /// </summary>
  public enum TeTaskPanelItemType
  {
      Problem,
      Solution,
      Task
  }

  /// <summary>
  /// Item that can be displayed in the task panel.
  /// </summary>
  public interface TiTaskPanelItem
  {
      TeTaskPanelItemType Type { get; }

      /// <summary>
      /// Items can be grouped by Category, which TiValidator also exposes.
      /// </summary>
      string Category { get; }
  }
}
