using Valdano.CascadedSettings.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Valdano.CascadedSettings
{
    /// <summary>
    /// Enables the merging of individual values into one value.
    /// Used in conjunction with settings layers, which define individual values but want to make
    /// them settable in the user interface.
    ///
    /// Atomic value types provide one value each and that is the merged value: If the value
    /// isn't null/default take that value else query the next provider.
    ///
    /// Complex value types provider one instance each. That instance should be seen as a property
    /// bag with atomic values. Property bags are merged through all atomic properties.
    /// strings and all collections are also seen as type atomic types!
    ///
    /// The final result is the same as a priority setting: Each setting with a higher
    /// priority takes precedence over the next setting.
    ///
    /// Example for complex types:
    /// Let's assume we define setting "MachineSettings" in Backbone, NormalProgram and MachineConfiguration.
    /// As is "MachineSettings" is a complex type with the properties "State", "Command" and "Progress".
    /// "State" and "Progress" are defined by the Backbone and "Command" is defined by NormalProgram, but only the NormalProgram
    /// wants "Command" to be user modifiable.
    ///
    /// MachineConfig will provide a configured instance of "MachineSettings" with only
    /// "Command". (say "State = null, Command = 1337, Progress = null")
    ///
    /// Backbone will provide the real instance of "MachineSettings" but will be unable to fully configure it.
    /// ("State = 4, Command = 0, Progress = 0")
    ///
    /// TcValueMerger will merge those individual instances to one:
    /// ("State = 4, Command = 1337, Progress = 0")
    /// </summary>
    public class TcValueMerger
    {
        /// <summary>
        /// Each element is boxed to object and the merged result is cast back to T, so a null
        /// result for a value type T would throw here.
        /// </summary>
        public T GetMergedValue<T>(List<T> individualValues)
        {
            return (T)GetMergedValue(typeof(T), individualValues.Cast<object>().ToList());
        }

        public object GetMergedValue(Type valueType, List<object> individualValues)
        {
            // Value types, strings and any IEnumerable are taken whole; only other classes are
            // merged property by property.
            if (IsAtomicValue(valueType))
            {
                return GetMergedAtomicValue(valueType, individualValues);
            }

            return GetMergedComplexValue(valueType, individualValues);
        }

        /// <summary>
        /// The first non-null instance is reused and its properties are overwritten in place, so
        /// that caller's object is mutated and returned.
        /// </summary>
        private object GetMergedComplexValue(Type valueType, List<object> individualValues)
        {
            var notNullValues = individualValues.Where(v => v != null);

            // With no non-null instance there is nothing to merge into, so the result is null
            // rather than a new instance.
            if (!notNullValues.Any())
            {
                return null;
            }

            //NOTE: Complex values are always classes and all classes have a default-constructor. Thus we don't need to distinguish
            //whether valueType is or is not nullable
            var newValue = notNullValues.First();

            // Get-only properties and indexers cannot be merged into the instance, so they are
            // left as the first instance has them.
            foreach (var property in valueType.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                // Properties left at their type default, such as 0, false or null, count as "not
                // set" and never override another layer.
                var individualPropertyValues = notNullValues.Select(property.GetValue).Where(pv => !pv.IsDefaultValue());

                if (individualPropertyValues.Any())
                {
                    // Recurses with the property's declared type, so nested classes are merged the
                    // same way.
                    var newPropertyValue = GetMergedValue(property.PropertyType, individualPropertyValues.ToList());
                    
                    property.SetValue(newValue, newPropertyValue);
                }
            }

            return newValue;
        }

        private bool IsAtomicValue(Type type)
        {
            return type.IsValueType || type == typeof(string) || typeof(IEnumerable).IsAssignableFrom(type);
        }

        private object GetMergedAtomicValue(Type valueType, IEnumerable<object> individualValues)
        {
            //NOTE: Bottom layer always wins. Bottom layer has the most special version of the value. General settings need to be overridden by special
            //settings since the special setting was defined with more detail on what it wants to be.
            //However, if the special setting doesn't defined the actual value, we can simply take the less-special one that defined the value.

            foreach (var individualValue in individualValues.Reverse())
            {
                // Layers are scanned from last to first, so the last non-null value wins; for [4,
                // null, 7] the result is 7.
                if (individualValue != null)
                {
                    return individualValue;
                }
            }

            // Only reached when every value is null: returns 0 or its equivalent for value types,
            // null for reference types.
            return valueType.GetDefaultValue();
        }
    }
}
