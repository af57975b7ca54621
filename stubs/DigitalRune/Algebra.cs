// Stand-in for DigitalRune.Mathematics.Algebra: the vector and matrix types that TechnologyBase uses,
// written from its callers. Not the original library.
using System;

namespace DigitalRune.Mathematics.Algebra
{
    /// <summary>A vector of three doubles.</summary>
    public struct Vector3D
    {
        /// <summary>Components.</summary>
        public double X, Y, Z;

        /// <summary>Creates the vector (x, y, z).</summary>
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>The vector (1, 1, 1).</summary>
        public static Vector3D One => new Vector3D(1, 1, 1);

        /// <summary>The length of the vector.</summary>
        public double Length => Math.Sqrt(Dot(this, this));

        /// <summary>The vector scaled to length 1.</summary>
        public Vector3D Normalized => this / Length;

        /// <summary>Dot product.</summary>
        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        /// <summary>Cross product.</summary>
        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        /// <summary>Sum.</summary>
        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        /// <summary>Difference.</summary>
        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        /// <summary>Scaled by a factor.</summary>
        public static Vector3D operator *(double s, Vector3D v) => new Vector3D(s * v.X, s * v.Y, s * v.Z);

        /// <summary>Divided by a number.</summary>
        public static Vector3D operator /(Vector3D v, double s) => new Vector3D(v.X / s, v.Y / s, v.Z / s);

        /// <summary>Component-wise division.</summary>
        public static Vector3D operator /(Vector3D a, Vector3D b) => new Vector3D(a.X / b.X, a.Y / b.Y, a.Z / b.Z);

        /// <summary>Rounds each component to single precision.</summary>
        public static explicit operator Vector3F(Vector3D v) => new Vector3F((float)v.X, (float)v.Y, (float)v.Z);
    }

    /// <summary>A vector of three floats.</summary>
    public struct Vector3F
    {
        /// <summary>Components.</summary>
        public float X, Y, Z;

        /// <summary>Creates the vector (x, y, z).</summary>
        public Vector3F(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>Dot product.</summary>
        public static float Dot(Vector3F a, Vector3F b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        /// <summary>Cross product.</summary>
        public static Vector3F Cross(Vector3F a, Vector3F b) =>
            new Vector3F(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        /// <summary>Sum.</summary>
        public static Vector3F operator +(Vector3F a, Vector3F b) => new Vector3F(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        /// <summary>Difference.</summary>
        public static Vector3F operator -(Vector3F a, Vector3F b) => new Vector3F(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        /// <summary>Component-wise minimum.</summary>
        public static Vector3F Min(Vector3F a, Vector3F b) => new Vector3F(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));

        /// <summary>Component-wise maximum.</summary>
        public static Vector3F Max(Vector3F a, Vector3F b) => new Vector3F(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));

        /// <summary>Widens each component to double precision.</summary>
        public static implicit operator Vector3D(Vector3F v) => new Vector3D(v.X, v.Y, v.Z);
    }

    /// <summary>A 3x3 matrix of doubles, by rows.</summary>
    public struct Matrix33D
    {
        /// <summary>Elements, row by row.</summary>
        public double M00, M01, M02, M10, M11, M12, M20, M21, M22;

        /// <summary>Creates the matrix from its elements, row by row.</summary>
        public Matrix33D(double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22)
        {
            M00 = m00; M01 = m01; M02 = m02;
            M10 = m10; M11 = m11; M12 = m12;
            M20 = m20; M21 = m21; M22 = m22;
        }

        /// <summary>The identity matrix.</summary>
        public static Matrix33D Identity => new Matrix33D(1, 0, 0, 0, 1, 0, 0, 0, 1);

        /// <summary>Matrix times vector.</summary>
        public static Vector3D operator *(Matrix33D m, Vector3D v) => new Vector3D(
            m.M00 * v.X + m.M01 * v.Y + m.M02 * v.Z,
            m.M10 * v.X + m.M11 * v.Y + m.M12 * v.Z,
            m.M20 * v.X + m.M21 * v.Y + m.M22 * v.Z);

        /// <summary>Matrix product.</summary>
        public static Matrix33D operator *(Matrix33D a, Matrix33D b)
        {
            var c0 = a * new Vector3D(b.M00, b.M10, b.M20);
            var c1 = a * new Vector3D(b.M01, b.M11, b.M21);
            var c2 = a * new Vector3D(b.M02, b.M12, b.M22);
            return new Matrix33D(c0.X, c1.X, c2.X, c0.Y, c1.Y, c2.Y, c0.Z, c1.Z, c2.Z);
        }

        /// <summary>Rounds each element to single precision.</summary>
        public static explicit operator Matrix33F(Matrix33D m) => new Matrix33F(
            (float)m.M00, (float)m.M01, (float)m.M02, (float)m.M10, (float)m.M11, (float)m.M12, (float)m.M20, (float)m.M21, (float)m.M22);
    }

    /// <summary>A 3x3 matrix of floats, by rows.</summary>
    public struct Matrix33F
    {
        /// <summary>Elements, row by row.</summary>
        public float M00, M01, M02, M10, M11, M12, M20, M21, M22;

        /// <summary>Creates the matrix from its elements, row by row.</summary>
        public Matrix33F(float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22)
        {
            M00 = m00; M01 = m01; M02 = m02;
            M10 = m10; M11 = m11; M12 = m12;
            M20 = m20; M21 = m21; M22 = m22;
        }

        /// <summary>The identity matrix.</summary>
        public static Matrix33F Identity => new Matrix33F(1, 0, 0, 0, 1, 0, 0, 0, 1);

        /// <summary>Matrix times vector.</summary>
        public static Vector3F operator *(Matrix33F m, Vector3F v) => new Vector3F(
            m.M00 * v.X + m.M01 * v.Y + m.M02 * v.Z,
            m.M10 * v.X + m.M11 * v.Y + m.M12 * v.Z,
            m.M20 * v.X + m.M21 * v.Y + m.M22 * v.Z);
    }

    /// <summary>A 4x4 matrix of doubles; TechnologyBase only passes it on.</summary>
    public struct Matrix44D
    {
    }
}
