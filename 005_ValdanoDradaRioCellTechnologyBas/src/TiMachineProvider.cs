using System.Collections.Generic;
using Valdano.Kinematics.SceneGraph;
using Valdano.MachineService.Types;
using Valdano.DradaRio.Cell.TemplatePersistency;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// This provides tool, component and machine-template data, plus time-data lookups.
    /// </summary>
    public interface TiMachineProvider
    {
        /// <summary>
        /// Gets all tool and gripper metadata.
        /// </summary>
        /// <returns></returns>
        List<TcToolMetaData> GetAllToolMetadata();

        /// <summary>
        /// Gets the tool template by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        TcToolTemplate GetToolTemplate(string name);

        /// <summary>
        /// Load a machine component.
        /// </summary>
        /// <param name="machineName">name of the machine.</param>
        /// <param name="componentName">name of the component.</param>
        /// <returns></returns>
        TcKinematicSceneGraphNode LoadComponent(string machineName, string componentName);

        /// <summary>
        /// Gets the machine templates.
        /// </summary>
        /// <returns></returns>
        IEnumerable<TcTemplateMetadata> GetMachineTemplates();

        /// <summary>
        /// Persists the machine template.
        /// </summary>
        /// <param name="update">The update description for the template database</param>
        void SaveTemplate(TcUpdateMachineTemplate update);

        /// <summary>
        /// Gets a template facade for the selected template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <returns></returns>
        TiMachineTemplateFacade GetTemplateFacade(TcTemplateMetadata template);

        /// <summary>
        /// Get the time data string from the time data db
        /// </summary>
        /// <param name="machineType">the type of the machine</param>
        /// <param name="swVersion">the software version of the NC</param>
        /// <param name="toolLength">the gun length</param>
        /// <param name="yLength">the y axes length</param>
        /// <returns>an empty string if nothing was found else the time data string</returns>
        string GetTimeDataString(string machineType, int swVersion, int toolLength, int yLength);
    }
}
