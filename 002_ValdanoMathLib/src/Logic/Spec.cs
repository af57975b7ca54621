namespace Valdano.MathLib.Logic
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>Represents a predicate to decide yes or no by a function.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class Spec
    {
        /// <summary>
        /// Represents a predicate to decide yes or no by a function.
        /// </summary>
        /// <typeparam name="T">The kind of operator used.</typeparam>
        /// <param name="weight">Weight to be returned if the predicate is true.</param>
        /// <param name="exp">Predicate.</param>
        /// <returns>weight or default.</returns>
        public static T Weigh<T>(T weight, Func<bool> exp)
        {
            if (!exp())
            {
                return default(T);
            }

            return weight;
        }
        
        /// <summary>
        /// Represents a predicate to decide yes or no by a function.
        /// </summary>
        /// <typeparam name="T">The kind of operand of the predicate.</typeparam>
        /// <typeparam name="TR">The kind of return value.</typeparam>
        /// <param name="weight">Weight to be returned if the predicate is true.</param>
        /// <param name="exp">Predicate.</param>
        /// <param name="operand">First operand.</param>
        /// <returns>weight or default.</returns>
        public static TR Weigh<T, TR>(TR weight, Func<T, bool> exp, T operand)
        {
            if (!exp(operand))
            {
                return default(TR);
            }

            return weight;
        }

        /// <summary>
        /// Represents a predicate to decide yes or no by a function.
        /// </summary>
        /// <typeparam name="T1">The kind of first operand of the predicate.</typeparam>
        /// <typeparam name="T2">The kind of second operand of the predicate.</typeparam>
        /// <typeparam name="TR">The kind of return value.</typeparam>
        /// <param name="weight">Weight to be returned if the predicate is true.</param>
        /// <param name="exp">Predicate.</param>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <returns>weight or default.</returns>
        public static TR Weigh<T1, T2, TR>(TR weight, Func<T1, T2, bool> exp, T1 operand1, T2 operand2)
        {
            if (!exp(operand1, operand2))
            {
                return default(TR);
            }

            return weight;
        }

        /// <summary>
        /// Represents a predicate to decide yes or no by a function.
        /// </summary>
        /// <typeparam name="T1">The kind of first operand of the predicate.</typeparam>
        /// <typeparam name="T2">The kind of second operand of the predicate.</typeparam>
        /// <typeparam name="T3">The kind of third operand of the predicate.</typeparam>
        /// <typeparam name="TR">The kind of return value.</typeparam>
        /// <param name="weight">Weight to be returned if the predicate is true.</param>
        /// <param name="exp">Predicate.</param>
        /// <param name="operand1">First operand.</param>
        /// <param name="operand2">Second operand.</param>
        /// <param name="operand3">Third operand.</param>
        /// <returns>weight or default.</returns>
        public static TR Weigh<T1, T2, T3, TR>(TR weight, Func<T1, T2, T3, bool> exp, T1 operand1, T2 operand2, T3 operand3)
        {
            if (!exp(operand1, operand2, operand3))
            {
                return default(TR);
            }

            return weight;
        }
    }
}
