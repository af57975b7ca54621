/*
 * Visitor with one overload per setting kind, chosen by each setting's Accept.
 */
namespace Valdano.CascadedSettings.Model
{
    public interface TiSettingVisitor
    {
        void Visit(TcSimpleSetting simpleSetting);
        void Visit(TcCollectionSetting collectionSetting);
        void Visit(TcComplexSetting complexSetting);
    }
}
