/*
 * Leaf setting pairing a name with a string value; Accept dispatches to the visitor's
 * simple-setting overload.
 */
namespace Valdano.CascadedSettings.Model
{
    public class TcSimpleSetting : TiSetting
    {
        public TcSimpleSetting(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Value { get; }

        public string Name { get; }

        public void Accept(TiSettingVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
