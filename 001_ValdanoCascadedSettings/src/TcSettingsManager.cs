using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Valdano.CascadedSettings.Sources;
using Valdano.CascadedSettings.Utils;

namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     TiSettings implementation which allows for multiple providers with different (incremental) priority
    /// </summary>
    public class TcSettingsManager : TiSettingsWritable
    {
        /// <summary>
        /// Receives every matching provider's value in registration order and decides which one Get
        /// returns.
        /// </summary>
        private readonly TcValueMerger mMerger;
        /// <summary>
        /// Registration order is priority order: later entries rank higher, and context names are
        /// unique.
        /// </summary>
        private readonly List<TcSettingsProvider> mRegisteredProviders;
        /// <summary>
        /// Kept so converters registered before a source is added can be copied onto that source's
        /// provider.
        /// </summary>
        private readonly Dictionary<Type, TypeConverter> mTypeConverters;

        /// <summary>
        ///     Default constructor
        /// </summary>
        public TcSettingsManager()
        {
            mTypeConverters = new Dictionary<Type, TypeConverter>();
            mMerger = new TcValueMerger();
            mRegisteredProviders = new List<TcSettingsProvider>();
        }

        /// <summary>
        ///     Constructor for setting with multiple sources without elevation
        /// </summary>
        public TcSettingsManager(params (TiSettingsSource source, string context)[] sources) : this()
        {
            // Sources are added in array order, so the last tuple ends up with the highest
            // priority.
            foreach (var item in sources)
            {
                AddSource(item.source, item.context);
            }
        }

        /// <summary>
        ///     Constructor for setting with multiple sources, mapping whether context needs elevation
        /// </summary>
        public TcSettingsManager(params (TiSettingsSource source, string context, bool elevated)[] sources)
            : this()
        {
            foreach (var item in sources)
            {
                AddSource(item.source, item.context, item.elevated);
            }
        }

        /// <summary>
        ///     Get all the available settings for all the registered providers
        /// </summary>
        public ReadOnlyCollection<TcSettingInfo> GetSettingsInfo()
        {
            // Only the highest-priority provider's entry is reported for each flat name.
            var visitedKeys = new HashSet<string>();
            // Array names are recorded only after a whole provider is scanned, so one provider can
            // report every element of its own array.
            var visitedArrays = new HashSet<string>();
            var infos = new List<TcSettingInfo>();

            // Walks from highest to lowest priority so the first provider to report a name wins.
            foreach (var provider in mRegisteredProviders.Reverse<TcSettingsProvider>())
            {
                var settings = provider.GetFlatSettings();
                var found = new HashSet<string>();
                foreach (var setting in settings)
                {
                    if (visitedKeys.Contains(setting.Name))
                    {
                        continue;
                    }

                    visitedKeys.Add(setting.Name);
                    if (setting.Name.Contains("["))
                    {
                        // For a name like "Items[2]" this takes "Items"; a lower provider's
                        // elements are skipped once a higher one has reported that array.
                        var arrayName = setting.Name.Split('[').First();
                        if (visitedArrays.Contains(arrayName))
                        {
                            continue;
                        }

                        found.Add(arrayName);
                    }

                    infos.Add(
                        new TcSettingInfo(setting.Name, setting.Value, provider.Context));
                }

                visitedArrays.UnionWith(found);
            }

            return new ReadOnlyCollection<TcSettingInfo>(infos);
        }

        /// <summary>
        ///     Whether the setting at the given path is available (no matter with which context)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool HasSetting(params string[] path)
        {
            // True if any context has the path, without checking that the value would convert.
            return mRegisteredProviders.Any(p => p.HasPath(path));
        }

        /// <summary>
        ///     Whether the setting at the given path is available with the given context
        /// </summary>
        /// <param name="path"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public bool HasSetting(string[] path, string context)
        {
            // only get the providers for the current context and below
            return mRegisteredProviders
                .Reverse<TcSettingsProvider>()
                .SkipWhile(p => p.Context != context)
                .Reverse()
                .Any(p => p.HasPath(path));
        }

        /// <summary>
        ///     Get value of given path with the provider identified by the context
        /// </summary>
        /// <exception cref="TcSettingNotFoundException">if the element does not exist</exception>
        public T Get<T>(string[] path, string context)
        {
            // only get the providers for the current context and below
            var providers = mRegisteredProviders
                .Reverse<TcSettingsProvider>()
                .SkipWhile(p => p.Context != context)
                .Reverse();

            return GetFromProviders<T>(providers, path);
        }

        /// <summary>
        ///     Get value of given path
        /// </summary>
        /// <exception cref="TcSettingNotFoundException">if the element does not exist</exception>
        public T Get<T>(params string[] path)
        {
            return GetFromProviders<T>(mRegisteredProviders, path);
        }

        /// <summary>
        ///     Raised when a setting has been modified
        /// </summary>
        public event EventHandler<TcSettingsChangedEventArgs> SettingsChanged =
            (c, e) =>
            {
            };

        /// <summary>
        ///     Sets a value for a given path with the provider identified by the context
        /// </summary>
        public void Set<T>(string settingsContext, T value, params string[] path)
        {
            // Writes go only to the named context; other contexts keep their values.
            var provider = mRegisteredProviders.FirstOrDefault(p => p.Context == settingsContext);
            if (provider == null)
            {
                // An unknown context is reported as InvalidDataException rather than
                // ArgumentException.
                throw new InvalidDataException("No settingsProvider with context " + settingsContext + " found");
            }

            // The equality shortcut applies only to types implementing IEquatable<T>; other values
            // are always written and always raise SettingsChanged.
            if (provider.HasPath(path))
            {
                if (value is IEquatable<T> v)
                {
                    // if we already have the correct value, then dont set it again.
                    var current = provider.Get<T>(path);
                    if (v.Equals(current))
                    {
                        return;
                    }
                }
            }

            provider.Set(value, path);

            // Raised only after the provider accepted the value; a refused elevated write throws
            // before this.
            RaiseSettingsChanged(new TcSettingsChangedEventArgs(string.Join(".", path)));
        }

        /// <summary>
        ///     Writes the settings, if they changed.
        ///     Can fail if source is file-based and is marked as read-only
        /// </summary>
        public void Save()
        {
            // The Default context is never written back; each other provider writes only if it
            // changed since its last save.
            foreach (var provider in mRegisteredProviders.Where(p => p.Context != TcContexts.Default))
            {
                provider.Save();
            }
        }

        /// <summary>
        ///     Register type converter for given type
        /// </summary>
        public void RegisterTypeConverter<TType, TConverter>() where TConverter : TypeConverter
        {
            RegisterTypeConverter(typeof(TType), Activator.CreateInstance<TConverter>());
        }

        /// <summary>
        ///     Register type converter for given type with given converter
        /// </summary>
        public void RegisterTypeConverter<TType>(TypeConverter converter)
        {
            RegisterTypeConverter(typeof(TType), converter);
        }

        /// <summary>
        ///     Register type converter for givne type with given converter
        /// </summary>
        public void RegisterTypeConverter(Type typeToConvert, TypeConverter converter)
        {
            // Dictionary.Add throws if the type already has a converter, and in that case no
            // provider is updated.
            mTypeConverters.Add(typeToConvert, converter);
            foreach (var provider in mRegisteredProviders)
            {
                provider.RegisterTypeConverter(typeToConvert, converter);
            }
        }

        /// <summary>
        /// Every provider holding the path is read and converted, not just the highest one, so a
        /// lower context whose value fails to convert makes the whole read throw.
        /// </summary>
        T GetFromProviders<T>(IEnumerable<TcSettingsProvider> providers, params string[] path)
        {
            var results = providers
                .Where(p => p.HasPath(path))
                .Select(p => p.Get<T>(path))
                .ToList();

            // Empty when no provider has the path, including when Get's context filter leaves no
            // providers.
            if (!results.Any())
            {
                throw new TcSettingNotFoundException(
                    "Setting at path " + path.Concatenate() + " could not be found");
            }

            return mMerger.GetMergedValue<T>(results);
        }

        /// <summary>
        ///     Adds the given source, associating it to the given context
        /// </summary>
        /// <exception cref="ArgumentException">Context already is registered</exception>
        public void AddSource(TiSettingsSource source, string context, bool requiresElevation = false)
        {
            // Duplicate contexts are refused here with ArgumentException before the provider is
            // built and its source read.
            if (mRegisteredProviders.FirstOrDefault(p => p.Context == context) != null)
            {
                throw new ArgumentException("A source for context '" + context + "' is already registered!");
            }

            // The source is read once, when its provider is built, not on every Get.
            RegisterProviderInternal(new TcSettingsProvider(source, context, requiresElevation));
        }

        /// <summary>
        ///     Removes the given source, mapping to the given context
        /// </summary>
        public void RemoveSource(string context)
        {
            // Unknown contexts are ignored; the relative order of the remaining providers is
            // unchanged.
            var provider = mRegisteredProviders.FirstOrDefault(p => p.Context == context);
            if (provider != null)
            {
                mRegisteredProviders.Remove(provider);
            }
        }

        void RaiseSettingsChanged(TcSettingsChangedEventArgs args)
        {
            // The initializer subscribes an empty handler, so the event is never null unless every
            // handler is removed.
            SettingsChanged?.Invoke(this, args);
        }

        void RegisterProviderInternal(TcSettingsProvider provider)
        {
            // A second check for callers that bypass AddSource; this one throws
            // InvalidOperationException instead.
            if (mRegisteredProviders.Any(r => r.Context == provider.Context))
            {
                throw new InvalidOperationException("provider with this context already registered");
            }

            mRegisteredProviders.Add(provider);

            // Lets providers added after RegisterTypeConverter use the converters registered so
            // far.
            foreach (var converter in mTypeConverters)
            {
                provider.RegisterTypeConverter(converter.Key, converter.Value);
            }
        }
    }
}
