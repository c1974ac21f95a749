/*
 * Holds a body's position and velocity as column matrices, with a flag saying whether they are in
 * polar or Cartesian form, and defines arithmetic operators on such states. Addition, subtraction
 * and matrix multiplication convert polar operands to Cartesian through Matrix, do the work there,
 * and convert the result back when the left state (or the only state) was polar. Scalar
 * multiplication skips the conversion and, for polar states, scales just one element of each
 * vector.
 */
using System;


namespace DalleRo
{
    public struct BodyState
    {
        public Matrix Position, Velocity;
        public bool PolarNotCartesian;

        /// <summary>
        /// Starts in Cartesian form, with position and velocity built from numberOfDimensions and 1
        /// as sizes; default(BodyState) instead leaves both matrices null.
        /// </summary>
        public BodyState(int numberOfDimensions)
        {
            Position = new Matrix( numberOfDimensions, 1);
            Velocity = new Matrix( numberOfDimensions, 1);
            PolarNotCartesian = false;
        }

        /// <summary>
        /// Builds each matrix from a clone of the source's array rather than from the array itself,
        /// and copies the coordinate flag.
        /// </summary>
        public BodyState(BodyState body)
        {
            Position = new Matrix((double[,])body.Position.toArray.Clone());
            Velocity = new Matrix((double[,])body.Velocity.toArray.Clone());
            PolarNotCartesian = body.PolarNotCartesian;
        }

        public static BodyState operator +(BodyState A, BodyState B)
        {
            if(A.Position.NoCols != 1)
            { 
                throw new ArgumentException("BodyState: invalid position matrix (cols != 1)");
            }

            int noDims = A.Position.NoRows;
            BodyState ans = new BodyState(noDims);
            // The result takes A's form: for example, a polar A plus a Cartesian B is summed in
            // Cartesian and then converted back to polar.
            ans.PolarNotCartesian = A.PolarNotCartesian;

            BodyState Ac = A.PolarNotCartesian? Matrix.PolarToCartesian(A) : A;
            BodyState Bc = B.PolarNotCartesian? Matrix.PolarToCartesian(B) : B;
            ans.Position = Ac.Position + Bc.Position;
            ans.Velocity = Ac.Velocity + Bc.Velocity;
            if (ans.PolarNotCartesian) { ans = Matrix.CartesianToPolar(ans); }

            return ans;
        }

        public static BodyState operator -(BodyState A, BodyState B)
        {
            if (A.Position.NoCols != 1)
            {
                throw new ArgumentException("BodyState: invalid position matrix (cols != 1)");
            }

            int noDims = A.Position.NoRows;
            BodyState ans = new BodyState(noDims);
            ans.PolarNotCartesian = A.PolarNotCartesian;

            BodyState Ac = A.PolarNotCartesian ? Matrix.PolarToCartesian(A) : A;
            BodyState Bc = B.PolarNotCartesian ? Matrix.PolarToCartesian(B) : B;
            ans.Position = Ac.Position - Bc.Position;
            ans.Velocity = Ac.Velocity - Bc.Velocity;
            if (ans.PolarNotCartesian) { ans = Matrix.CartesianToPolar(ans); }

            return ans;
        }

        /// <summary>
        /// Applies the matrix to the Cartesian position and velocity, so a polar state is
        /// transformed in Cartesian space and returned in polar form.
        /// </summary>
        public static BodyState operator *(Matrix A, BodyState B)
        {
            if (B.Position.NoCols != 1)
            {
                throw new ArgumentException("BodyState: invalid position matrix (cols != 1)");
            }

            int noDims = B.Position.NoRows;
            BodyState ans = new BodyState(noDims);
            ans.PolarNotCartesian = B.PolarNotCartesian;

            BodyState Bc = B.PolarNotCartesian ? Matrix.PolarToCartesian(B) : B;
            ans.Position = A * Bc.Position;
            ans.Velocity = A * Bc.Velocity;
            if (ans.PolarNotCartesian) { ans = Matrix.CartesianToPolar(ans); }

            return ans;
        }

        public static BodyState operator *(double A, BodyState B)
        {
            if (B.Position.NoCols != 1)
            {
                throw new ArgumentException("BodyState: invalid position matrix (cols != 1)");
            }
            int noDims = B.Position.NoRows;
            BodyState ans = new BodyState(noDims);
            ans.PolarNotCartesian = B.PolarNotCartesian;

            // Polar states are cloned, and only the element at row 2 of each vector is multiplied;
            // the other elements stay as they are.
            if (B.PolarNotCartesian)
            {
                ans.Position = new Matrix((double[,])B.Position.toArray.Clone());
                ans.Velocity = new Matrix((double[,])B.Velocity.toArray.Clone());
                ans.Position[2,0] *= A;
                ans.Velocity[2,0] *= A;
            }
            else
            {
                ans.Position = A * B.Position; 
                ans.Velocity = A * B.Velocity;
            }
            return ans;
        }
    }
}
