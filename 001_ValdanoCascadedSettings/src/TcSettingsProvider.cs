/*
 * Loads a settings tree from its source once, answers path lookups against that in-memory tree,
 * converts nodes to typed values and back, and writes the tree to the source only after a change.
 * Reading goes through GetSetting, which walks child names, then ConvertElement, which picks a
 * simple, dictionary, list or object conversion by target type and recurses. Writing goes through
 * Set, which walks the path, creating missing nodes, and replaces the last node with one built
 * recursively by ValueToSetting. Type converters registered here are looked up in both directions,
 * and Set and Save share the mChanged flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using Valdano.CascadedSettings.Model;
using Valdano.CascadedSettings.Sources;
using Valdano.CascadedSettings.Utils;
using Valdano.CascadedSettings.Versioning;

namespace Valdano.CascadedSettings
{
    class TcSettingsProvider : TiSettingReader
    {
        /// <summary>
        /// Checked only in Set; reads are never restricted by it.
        /// </summary>
        private readonly bool mRequiresElevation;
        /// <summary>
        /// Read once in the constructor; every Get and Set acts on this tree, and Save writes it
        /// whole.
        /// </summary>
        private readonly TcSettingsRoot mRoot;
        private readonly TiSettingsSource mSource;
        /// <summary>
        /// Keyed by exact type; Dictionary.Add throws if the same type is registered twice.
        /// </summary>
        private readonly Dictionary<Type, TypeConverter> mTypeConverters;


        /// <summary>
        ///     Whether there have been changes or not.
        /// </summary>
        bool mChanged;

        public TcSettingsProvider(TiSettingsSource source, string context, bool requiresElevation = false)
        {
            mTypeConverters = new Dictionary<Type, TypeConverter>();

            // The source is read only here, so later changes to the underlying store are not seen
            // by this instance.
            mRoot = source.ReadSettings();
            mSource = source;
            mRequiresElevation = requiresElevation;
            Context = context;
            // Starts false so that Save without any Set writes nothing.
            mChanged = false;
        }

        #region TISettings implementation

        public string Context { get; }

        public T Get<T>(params string[] path)
        {
            // A missing path gives null here; callers such as the manager check HasPath before
            // calling Get.
            var setting = GetSetting(path);

            // check if the setting is versioned and it we need to convert it
            var ts = (TcVersionedSettingAttribute)typeof(T)
                .GetCustomAttribute(typeof(TcVersionedSettingAttribute));
            // A version mismatch only matters for a complex node; for example, a node stored as
            // version 1 read into a type marked version 2 is passed to the attribute's converter
            // as Convert(1, 2, this, path).
            if (ts != null)
            {
                if (setting is TcComplexSetting tc && ts.Version != tc.Version)
                {
                    var converter = (TiSettingVersionConverter)Activator.CreateInstance(ts.ConverterType);
                    var res = (T)converter.Convert(tc.Version, ts.Version, this, path);
                    // The migrated value is written back so later reads skip conversion; this goes
                    // through Set, so it marks the provider changed and can throw the privilege
                    // exception on an elevated provider.
                    Set(res, path);

                    return res;
                }
            }

            return (T)ConvertElement(setting, typeof(T));
        }

        public bool HasPath(params string[] path)
        {
            return GetSetting(path) != null;
        }

        public void Save()
        {
            if (!mChanged)
            {
                return;
            }

            mSource.WriteSettings(mRoot);
            mChanged = false;
        }

        public List<TcSimpleSetting> GetFlatSettings()
        {
            return new TcModelFlattener().Flatten(mRoot);
        }

        public void Set(object value, params string[] path)
        {
            // The privilege check runs before path validation, so a non-administrator gets the
            // privilege exception even for an empty path.
            if (mRequiresElevation)
            {
                if (!CurrentUserHasAdministratorPrivileges())
                {
                    throw new TcAdministratorPrivilegesMissingException();
                }
            }

            if (path.Length == 0)
            {
                throw new ArgumentException("You need to specify a path!");
            }
            TiSetting currentSetting = mRoot.Children.FirstOrDefault(c => c.Name == path[0]);

            if (currentSetting == null)
            {
                // we did not even have the first element ...
                currentSetting = new TcComplexSetting(path[0]);
                mRoot.Children.Add(currentSetting);
            }

            // Tracks the node that holds currentSetting so the last node can be swapped out after
            // the walk.
            TiHasChildren parentSetting = mRoot;

            // When currentSetting is a simple node the fragment is skipped and both references
            // stay put; for path ("A", "B") with A simple, A itself is replaced by a node named A.
            foreach (var pathFragment in path.Skip(1))
            {
                if (currentSetting is TiHasChildren parent)
                {
                    parentSetting = parent;
                    // SingleOrDefault throws if two children share the name, while GetSetting
                    // takes the first match.
                    var child = parent.Children.SingleOrDefault(c => c.Name == pathFragment);
                    if (child != null)
                    {
                        currentSetting = child;
                    }
                    else
                    {
                        currentSetting = new TcComplexSetting(pathFragment);
                        parent.Children.Add(currentSetting);
                    }
                }
            }

            // The old node, found or just created, is replaced wholesale by one built from the
            // value, so none of its former children remain.
            parentSetting.Children.Remove(currentSetting);
            parentSetting.Children.Add(
                ValueToSetting(currentSetting.Name, value));

            mChanged = true;
        }

        public void RegisterTypeConverter(Type typeToConvert, TypeConverter converter)
        {
            mTypeConverters.Add(typeToConvert, converter);
        }

        #endregion

        #region Get settings by path

        /// <summary>
        /// Returns null at the first missing fragment or when a fragment would have to be looked up
        /// under a simple node; for ("A", "B", "C") with B simple, the walk stops at C and returns
        /// null.
        /// </summary>
        TiSetting GetSetting(params string[] path)
        {
            if (path.Length == 0)
            {
                throw new ArgumentException("You need to specify a path!");
            }
            // If the first fragment is missing this is null, which fails the TiHasChildren test
            // below, so longer paths also return null.
            TiSetting currentSetting = mRoot.Children.FirstOrDefault(c => c.Name == path[0]);

            foreach (var pathFragment in path.Skip(1))
            {
                if (currentSetting is TiHasChildren parent)
                {
                    TiSetting child = parent.Children.FirstOrDefault(c => c.Name == pathFragment);
                    if (child != null)
                    {
                        currentSetting = child;
                        continue;
                    }
                }

                // a fragment of the path was not found, so we must not have that setting
                return null;
            }

            return currentSetting;
        }

        #endregion

        #region Administrator Privileges

        /// <summary>
        /// Any failure while reading the current Windows identity counts as not elevated.
        /// </summary>
        static bool CurrentUserHasAdministratorPrivileges()
        {
            bool isElevated = false;
            try
            {
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch (Exception)
            {
            }

            return isElevated;
        }

        #endregion

        #region Value to Tc

        /// <summary>
        /// Converter precedence is the passed converter, then one registered for the exact runtime
        /// type, then a TypeConverterAttribute on the type; only after that are key-value
        /// collections, other enumerables and plain objects tried.
        /// </summary>
        TiSetting ValueToSetting(string name, object value, TypeConverter typeConverter = null)
        {
            var type = value.GetType();

            // check if there's a typeconverter for the type
            if (typeConverter == null && mTypeConverters.TryGetValue(type, out TypeConverter converter))
            {
                typeConverter = converter;
            }

            typeConverter = typeConverter ?? GetTypeConverterFromType(type);

            // String is tested before IEnumerable below, so strings stay simple rather than
            // becoming character collections.
            if (TypeIsConsideredSimple(type) || typeConverter != null)
            {
                return ValueToSimple(name, value, typeConverter);
            }

            if (type.IsKeyValuePairCollection())
            {
                return KeyValueToComplex(name, (IEnumerable)value);
            }

            if (value is IEnumerable enu)
            {
                return ValueToCollection(name, enu);
            }

            return ValueToComplex(name, value);
        }

        TcComplexSetting ValueToComplex(string name, object value)
        {
            // get version information
            var vas =
                (TcVersionedSettingAttribute)value.GetType()
                    .GetCustomAttribute(typeof(TcVersionedSettingAttribute));

            // Without the version attribute the node is stored as version 1.
            var complex = new TcComplexSetting(name, vas?.Version ?? 1);
            foreach (var property in value.GetType().GetProperties())
            {
                // Properties with default values are left out, so reading them back gives the
                // type's defaults; indexers have no single value and are left out too.
                if (property.GetIndexParameters().Length > 0 || property.GetValue(value).IsDefaultValue())
                {
                    continue;
                }

                // A converter named on the property wins over one named on its type.
                TypeConverter typeConverter = GetTypeConverterFromProperty(property);
                complex.Children.Add(ValueToSetting(property.Name, property.GetValue(value), typeConverter));
            }

            return complex;
        }

        TypeConverter GetTypeConverterFromProperty(PropertyInfo property)
        {
            TypeConverterAttribute tca = property.GetCustomAttribute<TypeConverterAttribute>();

            string ctn = tca?.ConverterTypeName;

            // The named type is resolved by Type.GetType and created through its parameterless
            // constructor.
            return !string.IsNullOrEmpty(ctn) ? (TypeConverter)Activator.CreateInstance(Type.GetType(ctn)) : null;
        }

        TypeConverter GetTypeConverterFromType(Type type)
        {
            TypeConverterAttribute tca = type.GetCustomAttribute<TypeConverterAttribute>();

            string ctn = tca?.ConverterTypeName;

            return !string.IsNullOrEmpty(ctn) ? (TypeConverter)Activator.CreateInstance(Type.GetType(ctn)) : null;
        }

        /// <summary>
        /// Each pair becomes a child named by its key; keys are cast to string, so a non-string key
        /// throws InvalidCastException.
        /// </summary>
        TcComplexSetting KeyValueToComplex(string name, IEnumerable keyValues)
        {
            var complex = new TcComplexSetting(name);

            foreach (var keyValue in keyValues)
            {
                Type tt = keyValue.GetType();
                var td = tt.GetGenericTypeDefinition();
                // typeof(KeyValuePair<,>) is already the open generic definition, so this returns
                // it unchanged.
                var kvType = typeof(KeyValuePair<,>).GetGenericTypeDefinition();

                if (kvType == td)
                {
                    var key = (string)tt.GetProperty(nameof(KeyValuePair<int, int>.Key)).GetValue(keyValue);
                    object value = tt.GetProperty(nameof(KeyValuePair<int, int>.Value)).GetValue(keyValue);
                    // Null values are left out, as null properties are in ValueToComplex.
                    if (value != null)
                    {
                        complex.Children.Add(ValueToSetting(key, value));
                    }
                }
            }

            return complex;
        }

        TcCollectionSetting ValueToCollection(string name, IEnumerable value)
        {
            // TrimEnd removes every trailing 's', so "Servers" gives items named "Server" and
            // "Glass" gives "Gla".
            var itemName = name.TrimEnd('s');
            return new TcCollectionSetting(
                name,
                value
                    .Cast<object>()
                    .Where(item => item != null)
                    .Select(item => ValueToSetting(itemName, item)));
        }

        TcSimpleSetting ValueToSimple(string name, object value, TypeConverter typeConverter = null)
        {
            var converter = typeConverter ?? TypeDescriptor.GetConverter(value);
            // Converters that read the thread culture then write invariant text, matching the
            // invariant parse in ConvertSimpleElement; for example 1.5 stays "1.5" under a
            // comma-decimal culture. The finally restores the culture even if conversion throws.
            var oldCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                return new TcSimpleSetting(
                    name,
                    converter.ConvertToString(value));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }
        }

        // primitives can be converted right away
        bool TypeIsConsideredSimple(Type type)
        {
            // Every value type counts as simple, including enums and user structs, which then rely
            // on TypeDescriptor for their converter.
            if (type.IsValueType)
            {
                return true;
            }

            if (type == typeof(string))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region TC to Modal

        /// <summary>
        /// The target type, not the node kind, decides the branch; dictionary is checked before
        /// list, and an interface that is neither throws NotSupportedException.
        /// </summary>
        object ConvertElement(TiSetting setting, Type targetType, TypeConverter typeConverter = null)
        {
            var isDictionary = targetType.IsDictionaryOrDictionaryInterface();
            var isList = targetType.IsListOrListInterface();

            // check if there's a typeconverter for the type
            if (typeConverter == null && mTypeConverters.TryGetValue(targetType, out TypeConverter converter))
            {
                typeConverter = converter;
            }

            if (setting is TcSimpleSetting ss && !isDictionary && !isList)
            {
                return ConvertSimpleElement(ss, targetType, typeConverter);
            }

            if (isDictionary)
            {
                // The cast requires the stored node to be complex.
                return ConvertDictionaryElement((TcComplexSetting)setting, targetType);
            }

            if (isList)
            {
                return ConvertListElement(setting, targetType);
            }

            if (!targetType.IsInterface)
            {
                return ConvertComplexElement((TcComplexSetting)setting, targetType);
            }

            throw new NotSupportedException(
                $"Type {targetType} is an interface which we don't know how to construct. Only concrete types and List<> (including generic interfaces) are supported");
        }

        object ConvertComplexElement(TcComplexSetting complex, Type targetType)
        {
            // The target needs a public parameterless constructor; properties with no stored child
            // keep the values it sets, which pairs with ValueToComplex leaving default-valued
            // properties out.
            var obj = Activator.CreateInstance(targetType);
            foreach (var property in targetType.GetProperties())
            {
                // Throws if two children share the property's name.
                var child = complex.Children.SingleOrDefault(c => c.Name == property.Name);
                // Get-only properties are stored with the rest but cannot be set back.
                if (child != null && property.CanWrite)
                {
                    TypeConverter typeConverter = GetTypeConverterFromProperty(property);
                    object value = ConvertElement(child, property.PropertyType, typeConverter);
                    property.SetValue(obj, value);
                }
            }

            return obj;
        }

        object ConvertListElement(TiSetting setting, Type targetType)
        {
            var enu = new TcSettingEnumerator().GetEnumerable(setting);
            // A non-generic list target yields items converted as object.
            var itemType = targetType.GenericTypeArguments.Any()
                ? targetType.GenericTypeArguments[0]
                : typeof(object);

            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (var item in enu)
            {
                object value = ConvertElement(item, itemType);
                list.Add(value);
            }

            return list;
        }

        object ConvertDictionaryElement(TcComplexSetting complex, Type targetType)
        {
            Type valueType;
            // With two type arguments, as in Dictionary<string, int>, the value type is the
            // second; otherwise the single argument is expected to be a KeyValuePair, so
            // IEnumerable<KeyValuePair<string, int>> also gives int.
            if (targetType.GenericTypeArguments.Length == 2)
            {
                valueType = targetType.GenericTypeArguments[1];
            }
            else
            {
                valueType = targetType.GenericTypeArguments[0].GenericTypeArguments[1];
            }
            // Keys are always strings, matching how KeyValueToComplex stores them as child names.
            var dict = (IDictionary)Activator.CreateInstance(
                typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType));

            foreach (var item in complex.Children)
            {
                object value = ConvertElement(item, valueType);
                // IDictionary.Add throws if two children have the same name.
                dict.Add(item.Name, value);
            }

            return dict;
        }

        static object ConvertSimpleElement(TcSimpleSetting simple, Type targetType,
            TypeConverter typeConverter = null)
        {
            if (targetType == typeof(bool) && string.IsNullOrEmpty(simple.Value))
            {
                // A bool stored with an empty or null value reads as true, so a bare flag element
                // means enabled.
                return true;
            }

            // Without an explicit or registered converter the target type's default converter
            // parses the text with the invariant culture.
            TypeConverter tc = typeConverter ?? TypeDescriptor.GetConverter(targetType);
            return tc.ConvertFromString(
                null,
                CultureInfo.InvariantCulture,
                simple.Value);
        }

        #endregion
    }
}
