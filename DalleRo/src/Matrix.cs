/*
 * Dense double matrices with the arithmetic the coordinate code uses (sum, difference, product,
 * scalar scaling, transpose), each building a new Matrix, plus conversion of a BodyState between
 * Cartesian and polar (longitude, latitude, radius) form with rates. Vectors are 3x1 column
 * matrices, and the two conversions throw VectorDimensionException unless Position has that shape.
 * The operators throw MatrixNullException on a null operand and MatrixDimensionException on
 * mismatched shapes.
 */
using System;

namespace DalleRo
{
    /// <summary>
    /// Dense matrix of doubles with the operations BodyState, SofaLib and JplEphemeris use. Polar
    /// vectors are (longitude, latitude, radius) in radians.
    /// </summary>
    public class Matrix
    {
        private double[,] m;

        public Matrix(int rows, int cols)
        {
            m = new double[rows, cols];
        }

        public Matrix(double[,] data)
        {
            if (data == null) throw new MatrixNullException();
            // The array is kept, not copied, so later writes to the caller's array show up in this
            // matrix.
            m = data;
        }

        public double this[int row, int col]
        {
            get { return m[row, col]; }
            set { m[row, col] = value; }
        }

        public int NoRows
        { get { return m.GetLength(0); } }

        public int NoCols
        { get { return m.GetLength(1); } }

        /// <summary>
        /// Hands out the backing array itself; writing into it changes this matrix.
        /// </summary>
        public double[,] toArray
        { get { return m; } }

        public Matrix Transpose()
        {
            Matrix r = new Matrix(NoCols, NoRows);
            for (int i = 0; i < NoRows; i++)
                for (int j = 0; j < NoCols; j++)
                    r.m[j, i] = m[i, j];
            return r;
        }

        /// <summary>
        /// Shared body of + and -: sign 1 adds, sign -1 subtracts B element by element; both shapes
        /// must match exactly.
        /// </summary>
        private static Matrix Sum(Matrix A, Matrix B, double sign)
        {
            if (A == null || B == null) throw new MatrixNullException();
            if (A.NoRows != B.NoRows || A.NoCols != B.NoCols) throw new MatrixDimensionException();
            Matrix r = new Matrix(A.NoRows, A.NoCols);
            for (int i = 0; i < A.NoRows; i++)
                for (int j = 0; j < A.NoCols; j++)
                    r.m[i, j] = A.m[i, j] + sign * B.m[i, j];
            return r;
        }

        public static Matrix operator +(Matrix A, Matrix B)
        {
            return Sum(A, B, 1.0);
        }

        public static Matrix operator -(Matrix A, Matrix B)
        {
            return Sum(A, B, -1.0);
        }

        /// <summary>
        /// Row-by-column product: A's column count must equal B's row count, so a 3x3 times a 3x1
        /// gives a 3x1; the new result starts at zero, so the += accumulation needs no reset.
        /// </summary>
        public static Matrix operator *(Matrix A, Matrix B)
        {
            if (A == null || B == null) throw new MatrixNullException();
            if (A.NoCols != B.NoRows) throw new MatrixDimensionException();
            Matrix r = new Matrix(A.NoRows, B.NoCols);
            for (int i = 0; i < A.NoRows; i++)
                for (int j = 0; j < B.NoCols; j++)
                    for (int k = 0; k < A.NoCols; k++)
                        r.m[i, j] += A.m[i, k] * B.m[k, j];
            return r;
        }

        public static Matrix operator *(double a, Matrix B)
        {
            if (B == null) throw new MatrixNullException();
            Matrix r = new Matrix(B.NoRows, B.NoCols);
            for (int i = 0; i < B.NoRows; i++)
                for (int j = 0; j < B.NoCols; j++)
                    r.m[i, j] = a * B.m[i, j];
            return r;
        }

        public static Matrix operator *(Matrix A, double b)
        {
            return b * A;
        }

        /// <summary>
        /// (lon, lat, r) and their rates to (x, y, z) and velocity.
        /// </summary>
        public static BodyState PolarToCartesian(BodyState P)
        {
            if (P.Position.NoRows != 3 || P.Position.NoCols != 1) throw new VectorDimensionException();
            double lon = P.Position[0, 0], lat = P.Position[1, 0], r = P.Position[2, 0];
            double dlon = P.Velocity[0, 0], dlat = P.Velocity[1, 0], dr = P.Velocity[2, 0];
            double cl = Math.Cos(lon), sl = Math.Sin(lon), cb = Math.Cos(lat), sb = Math.Sin(lat);
            // The velocity below is the product-rule derivative of r cos(lat) cos(lon), r cos(lat)
            // sin(lon) and r sin(lat); for example lon 0, lat 0, r 1, dlon 1, other rates 0 gives
            // velocity (0, 1, 0).
            BodyState C = new BodyState(3);
            C.Position[0, 0] = r * cb * cl;
            C.Position[1, 0] = r * cb * sl;
            C.Position[2, 0] = r * sb;
            C.Velocity[0, 0] = dr * cb * cl - r * sb * cl * dlat - r * cb * sl * dlon;
            C.Velocity[1, 0] = dr * cb * sl - r * sb * sl * dlat + r * cb * cl * dlon;
            C.Velocity[2, 0] = dr * sb + r * cb * dlat;
            return C;
        }

        /// <summary>
        /// (x, y, z) and velocity to (lon in [0, 2pi), lat, r) and their rates.
        /// </summary>
        public static BodyState CartesianToPolar(BodyState C)
        {
            if (C.Position.NoRows != 3 || C.Position.NoCols != 1) throw new VectorDimensionException();
            double x = C.Position[0, 0], y = C.Position[1, 0], z = C.Position[2, 0];
            double vx = C.Velocity[0, 0], vy = C.Velocity[1, 0], vz = C.Velocity[2, 0];
            double rho2 = x * x + y * y, rho = Math.Sqrt(rho2), r = Math.Sqrt(rho2 + z * z);
            BodyState P = new BodyState(3);
            P.PolarNotCartesian = true;
            // Atan2 returns (-pi, pi], so negatives get 2pi added to keep longitude in [0, 2pi): x
            // 0, y -1 gives 3pi/2.
            double lon = Math.Atan2(y, x);
            P.Position[0, 0] = (lon < 0) ? lon + 2.0 * Math.PI : lon;
            P.Position[1, 0] = Math.Atan2(z, rho);
            P.Position[2, 0] = r;
            // On the polar axis (rho 0) the longitude and latitude rates would divide by zero, so
            // they are not set; at the origin the radial rate is likewise left unset.
            if (rho > 0)
            {
                P.Velocity[0, 0] = (x * vy - y * vx) / rho2;
                // Derivative of atan2(z, rho) with rho' = (x vx + y vy) / rho, gathered over r
                // squared times rho.
                P.Velocity[1, 0] = (vz * rho2 - z * (x * vx + y * vy)) / (r * r * rho);
            }
            if (r > 0)
                P.Velocity[2, 0] = (x * vx + y * vy + z * vz) / r;
            return P;
        }
    }
}
