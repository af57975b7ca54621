using System.Collections.Generic;

namespace Valdano.DradaRio.Cell.TechnologyBase.TaskPanel
{
  /// <summary>
  /// The validator returns problems, solutions, and tasks that are validated.
  /// </summary>
  public interface TiValidator
  {
      /// <summary>
      /// Category of the validator.
      /// </summary>
      string Category { get; }

      /// <summary>
      /// Validate method that returns problem, solutions, and tasks based on the
      /// current validation.
      /// </summary>
      IEnumerable<TiTaskPanelItem> Validate();
  }
}
