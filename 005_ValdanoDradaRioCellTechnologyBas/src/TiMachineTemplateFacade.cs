using Valdano.MachineService.Types;
using Valdano.DradaRio.Cell.TemplatePersistency;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Provides read and write operations for a selected machine template.
    /// </summary>
    public interface TiMachineTemplateFacade
    {
        /// <summary>
        /// Deletes the template.
        /// </summary>
        void DeleteTemplate();

        /// <summary>
        /// Duplicates the template for the specified machine.
        /// </summary>
        /// <param name="duplicateName">The new duplicate name of the template.</param>
        /// <returns>Updated template metadata.</returns>
        TcTemplateMetadata Duplicate(string duplicateName);

        /// <summary>
        /// Gets the selected template
        /// </summary>
        /// <returns></returns>
        TcMachineTemplate LoadTemplate();
    }
}
