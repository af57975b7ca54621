/*
 * The unit systems that TiLocalizationManager.UiUnitSystem reports; METRIC is value 0.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public enum TeUnitSystem
    {
        METRIC,
        IMPERIAL
    }
}
