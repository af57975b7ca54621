namespace Valdano.MathLib.Geometry
{
    using System;
    using System.Windows.Media.Media3D;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>Provides helper methods for a Matrix3D.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class Matrix3DLib
    {
        /// <summary>Gets the translation as a point</summary>
        /// <param name="matrix">matrix</param>
        /// <returns>result</returns>
        public static Point3D Translation(this Matrix3D matrix)
        {
            return new Point3D(matrix.OffsetX, matrix.OffsetY, matrix.OffsetZ);
        }

        /// <summary>Creates the vector ex from the matrix.</summary>
        /// <param name="matrix">matrix</param>
        /// <returns>result</returns>
        public static Vector3D Ex(this Matrix3D matrix)
        {
            return new Vector3D(matrix.M11, matrix.M12, matrix.M13);
        }

        /// <summary>Creates the vector ey from the matrix.</summary>
        /// <param name="matrix">matrix</param>
        /// <returns>result</returns>
        public static Vector3D Ey(this Matrix3D matrix)
        {
            return new Vector3D(matrix.M21, matrix.M22, matrix.M23);
        }

        /// <summary>Creates the vector ez from the matrix.</summary>
        /// <param name="matrix">matrix</param>
        /// <returns>result</returns>
        public static Vector3D Ez(this Matrix3D matrix)
        {
            return new Vector3D(matrix.M31, matrix.M32, matrix.M33);
        }

        /// <summary>Calculates the cross vector.</summary>
        /// <param name="first">The first vector.</param>
        /// <param name="second">The second vector.</param>
        /// <returns>A vector orthogonal to first and second.</returns>
        public static Vector3D CrossProduct(this Vector3D first, Vector3D second)
        {
            return Vector3D.CrossProduct(first, second);
        }

        /// <summary>Calculates the inverse of matrix and returns it.</summary>
        /// <param name="matrix">matrix</param>
        /// <returns>the inverted matrix</returns>
        public static Matrix3D Inverse(this Matrix3D matrix)
        {
            matrix.Invert();
            return matrix;
        }
        
        /// <summary>Constructs a matrix from an base point and an axis representing an frame.</summary>
        /// <remarks>
        /// The provided vectors are only representing the axis but not the length or translation.
        /// </remarks>
        /// <param name="offset">The base point.</param>
        /// <param name="ex">The first axis.</param>
        /// <param name="ey">The second axis.</param>
        /// <param name="ez">The third axis.</param>
        /// <returns>The matrix representing the frame.</returns>
        public static Matrix3D CreateFrame(Point3D offset, Vector3D ex, Vector3D ey, Vector3D ez)
        {
            return new Matrix3D(
                ex.X, ex.Y, ex.Z, 0,
                ey.X, ey.Y, ey.Z, 0,
                ez.X, ez.Y, ez.Z, 0,
                offset.X, offset.Y, offset.Z, 1);
        }

        /// <summary>Constructs a matrix from an origin point and an axis representing an frame.</summary>
        /// <remarks>
        /// The provided vector is only representing the axis but not the length or translation.
        /// </remarks>
        /// <param name="offset">The base point.</param>
        /// <param name="normal">The normal axis.</param>
        /// <returns>The matrix representing the frame.</returns>
        public static Matrix3D CreateFrame(Point3D offset, Vector3D normal)
        {
            // Check if a random vector is collinear with the normal. If so use the y-axis...
            var randomAxis = new Vector3D(1, 0, 0);
            if (Vector3DLib.IsCollinear(randomAxis , normal))
            {
                randomAxis = new Vector3D(0, 1, 0);
            }

            // Create manual cartesian system
            var vX = CrossProduct(normal, randomAxis);
            randomAxis = CrossProduct(vX, normal);

            // Normalize axis and create matrix
            randomAxis.Normalize();
            vX.Normalize();
            normal.Normalize();

            return CreateFrame(offset, randomAxis, vX, normal);
        }
        
        /// <summary>Creates a translation matrix.</summary>
        /// <param name="translation">The translation vector.</param>
        /// <returns>The resulting translation matrix.</returns>
        public static Matrix3D CreateTranslation(Vector3D translation)
        {
            // Create matrix
            Matrix3D matrix = Matrix3D.Identity;
            matrix.OffsetX = translation.X;
            matrix.OffsetY = translation.Y;
            matrix.OffsetZ = translation.Z;
            return matrix;
        }

        /// <summary>Creates a rotation matrix around an axis and an angle.</summary>
        /// <param name="axis">The axis to rotate around.</param>
        /// <param name="angle">The angle in radians.</param>
        /// <returns>A matrix representing the rotation.</returns>
        public static Matrix3D CreateRotation(Vector3D axis, double angle)
        {
            return CreateRotation(new Point3D(0, 0, 0), axis, angle);
        }

        /// <summary>Creates a rotation matrix around an axis and an angle.</summary>
        /// <param name="offset">The point to rotate around.</param>
        /// <param name="axis">The axis to rotate around.</param>
        /// <param name="angle">The angle in radians.</param>
        /// <returns>A matrix representing the rotation.</returns>
        public static Matrix3D CreateRotation(Point3D offset, Vector3D axis, double angle)
        {
            Matrix3D toFrame = CreateFrame(offset, axis);
            Matrix3D toWcs = Inverse(toFrame);
            Matrix3D rot2D = Matrix3D.Identity;
            rot2D.Rotate(new Quaternion(new Vector3D(0, 0, 1), angle * 180.0 / Math.PI));
            return toWcs * rot2D * toFrame;
        }
    }
}
