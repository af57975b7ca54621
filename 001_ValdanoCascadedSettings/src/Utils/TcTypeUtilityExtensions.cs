/*
 * Type checks on generic collection types, plus default-value helpers. The static fields capture
 * the open generic definitions of List<>, Dictionary<,> and KeyValuePair<,>, and of the generic
 * interfaces List<> and Dictionary<,> implement. Each check compares a type's generic definition
 * against these fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valdano.CascadedSettings.Utils
{
    internal static class TcTypeUtilityExtensions
    {
        private static readonly Type GenericListType = typeof(List<>).GetGenericTypeDefinition();

        /// <summary>
        /// Holds definitions such as IList&lt;&gt;, ICollection&lt;&gt; and IEnumerable&lt;&gt;, so
        /// IEnumerable&lt;T&gt; of any T counts as a list.
        /// </summary>
        private static readonly List<Type> GenericListInterfaces = typeof(List<>).GetInterfaces().Where(x => x.IsGenericType).Select(x => x.GetGenericTypeDefinition()).ToList();

        private static readonly Type GenericDictionaryType = typeof(Dictionary<,>).GetGenericTypeDefinition();

        /// <summary>
        /// Because Dictionary&lt;,&gt; implements ICollection and IEnumerable of KeyValuePair,
        /// ICollection&lt;&gt; and IEnumerable&lt;&gt; land here too.
        /// </summary>
        private static readonly List<Type> GenericDictionaryInterfaces = typeof(Dictionary<,>).GetInterfaces().Where(x => x.IsGenericType).Select(x => x.GetGenericTypeDefinition()).ToList();

        private static readonly Type KeyValueType = typeof(KeyValuePair<,>).GetGenericTypeDefinition();

        private static readonly List<Type> KeyValueCompatibleTypes = new List<Type>();

        static TcTypeUtilityExtensions()
        {
            var type = typeof(Dictionary<,>);
            KeyValueCompatibleTypes.Add(type.GetGenericTypeDefinition());
            // Builds the same set as GenericDictionaryType plus GenericDictionaryInterfaces. Field
            // initialisers run before this body, so the list is complete before first use.
            KeyValueCompatibleTypes.AddRange(type.GetInterfaces().Where(i => i.IsGenericType).Select(t => t.GetGenericTypeDefinition()));
        }

        /// <summary>
        /// Also true for any type whose definition is one of those interfaces, so IEnumerable&lt;int&gt;
        /// qualifies; List&lt;int&gt; does not.
        /// </summary>
        public static bool IsKeyValuePairCollection(this Type type)
        {
            if (!type.IsGenericType)
            {
                return false;
            }

            var genericType = type.GetGenericTypeDefinition();
            return KeyValueCompatibleTypes.Any(t => t == genericType);
        }

        public static bool IsDictionaryOrDictionaryInterface(this Type type)
        {
            if (type.IsGenericType)
            {
                var genericType = type.GetGenericTypeDefinition();

                if (genericType != GenericDictionaryType && !GenericDictionaryInterfaces.Contains(genericType))
                {
                    return false;
                }

                // With two type arguments, only a string key passes: Dictionary<string, int> is
                // true and IDictionary<int, string> is false.
                if (type.GenericTypeArguments.Length == 2 && type.GenericTypeArguments[0] == typeof(string))
                {
                    return true;
                }

                // With one type argument, reached through ICollection<> or IEnumerable<>, the
                // element must be a KeyValuePair with a string key, so
                // IEnumerable<KeyValuePair<string, int>> is true and IEnumerable<int> is false.
                if (type.GenericTypeArguments.Length == 1)
                {
                    var genericArgument = type.GenericTypeArguments[0];

                    if (!genericArgument.IsGenericType)
                    {
                        return false;
                    }

                    if (genericArgument.GetGenericTypeDefinition() != KeyValueType)
                    {
                        return false;
                    }

                    if (genericArgument.GenericTypeArguments[0] == typeof(string))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool IsListOrListInterface(this Type type)
        {
            // Non-generic types such as string and arrays are never lists here, while
            // IEnumerable<KeyValuePair<string, int>> passes both this check and the dictionary
            // check.
            if (type.IsGenericType)
            {
                var genericType = type.GetGenericTypeDefinition();

                if (genericType == GenericListType)
                {
                    return true;
                }

                if (GenericListInterfaces.Contains(genericType))
                {
                    return true;
                }
            }

            return false;
        }

        internal static bool IsDefaultValue(this object value)
        {
            if (value == null)
            {
                return true; 
            }

            var type = value.GetType();
            // A boxed value type is compared with its zeroed instance, so 0 and false count as
            // default, whereas the string "" does not.
            return value.Equals(type.GetDefaultValue());
        }

        internal static object GetDefaultValue(this Type type)
        {
            // Activator.CreateInstance on a value type yields its zeroed boxed instance, and
            // reference types default to null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
