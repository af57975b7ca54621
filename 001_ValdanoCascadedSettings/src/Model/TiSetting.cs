/*
 * Named setting node that passes itself to the matching visitor overload.
 */
namespace Valdano.CascadedSettings.Model
{
    public interface TiSetting
    {
        string Name { get; }
        void Accept(TiSettingVisitor visitor);
    }
}
