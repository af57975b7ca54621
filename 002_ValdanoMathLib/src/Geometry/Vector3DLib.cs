namespace Valdano.MathLib.Geometry
{
    using System;
    using System.Windows.Media.Media3D;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>Represents the vector 3d lib.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class Vector3DLib
    {
        /// <summary>Checks if both provided vectors are collinear.</summary>
        /// <param name="first">The first vector.</param>
        /// <param name="second">The second vector.</param>
        /// <returns>True if vectors are collinear.</returns>
        public static bool IsCollinear(this Vector3D first, Vector3D second)
        {
            first.Normalize();
            second.Normalize();
            return (first == second) || (first == (second * -1.0));
        }

        /// <summary>Normalizes the given vector.</summary>
        /// <param name="vec">The input vector.</param>
        /// <returns>The normalized version of the input vector.</returns>
        public static Vector3D Normalized(this Vector3D vec)
        {
            vec.Normalize();
            return vec;
        }
    }
}
