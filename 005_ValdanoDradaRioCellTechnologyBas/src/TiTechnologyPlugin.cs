using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Base contract for each <see cref="TiTechnologyPlugin"/> implementation.
    /// </summary>
    public interface TiTechnologyPlugin : IDisposable
    {
        /// <summary>
        /// Initialize the technology service to be ready for usage.
        /// </summary>
        void Initialize(TiLocalizationManager localizationManager);

        /// <summary>
        /// Handles the Cell Editor has initialized event.
        /// This event is fired after all other components have been initialized.        
        /// </summary>
        void PostInitialize();

        /// <summary>
        /// Returns the RibbonDefinition-XML of the TTechnologyService implementation.
        /// </summary>
        /// <returns></returns>
        string GetRibbonDefinition();
    }
}
