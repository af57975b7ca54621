/*
 * Marks a class with a version number and the type that converts its settings between versions.
 * The attribute is allowed once per class and is not inherited.
 */
using System;

namespace Valdano.CascadedSettings.Versioning
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class TcVersionedSettingAttribute : Attribute
    {
        public int Version { get; }
        public Type ConverterType { get; }

        public TcVersionedSettingAttribute(int version, Type converterType)
        {
            // A type that does not implement TiSettingVersionConverter fails with
            // ArgumentException as soon as the attribute is instantiated.
            if (!typeof(TiSettingVersionConverter).IsAssignableFrom(converterType))
            {
                throw new ArgumentException(string.Format("{0} needs to implement interface {1} in order to be used as a converter.",
                    converterType.Name, typeof(TiSettingVersionConverter).Name));
            }

            Version = version;
            ConverterType = converterType;
        }
    }
}
