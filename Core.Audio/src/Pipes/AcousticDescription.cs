using System.Linq;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// A two-dimensional information set that describes the dynamic range of an audio frame.
    /// </summary>
    public class AcousticDescription
    {
        /// <summary>
        /// Gets or sets the dynamic range.
        /// </summary>
        /// <value>
        /// The dynamic range.
        /// </value>
        public double DynamicRange { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("DynamicRange {0}", DynamicRange);
        }

        /// <summary>
        /// Adds two acoustic descriptions together, their dynamic range then is the summed.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator +(AcousticDescription fd1, AcousticDescription fd2)
        {
            // Every operator returns a new instance and leaves its operands unchanged.
            return new AcousticDescription { DynamicRange = fd1.DynamicRange + fd2.DynamicRange };
        }

        /// <summary>
        /// Adds decibels to the acoustic description, its dynamic range then is the sum.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="decibels">The decibels.</param>
        /// <returns></returns>
        public static AcousticDescription operator +(AcousticDescription fd1, double decibels)
        {
            // The double overloads let an accumulator be built as description +=
            // frame.DynamicRange.
            return new AcousticDescription { DynamicRange = fd1.DynamicRange + decibels };
        }

        /// <summary>
        /// Subtracts the second acoustic description from the first, their dynamic range then is the difference.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator -(AcousticDescription fd1, AcousticDescription fd2)
        {
            return new AcousticDescription { DynamicRange = fd1.DynamicRange - fd2.DynamicRange };
        }

        /// <summary>
        /// Subtracts decibels from the acoustic description, its dynamic range then is the difference.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="decibels">The decibels.</param>
        /// <returns></returns>
        public static AcousticDescription operator -(AcousticDescription fd1, double decibels)
        {
            return new AcousticDescription { DynamicRange = fd1.DynamicRange - decibels };
        }

        /// <summary>
        /// Multiplies the second acoustic description with the first, their dynamic range then is the product.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator *(AcousticDescription fd1, AcousticDescription fd2)
        {
            return new AcousticDescription { DynamicRange = fd1.DynamicRange * fd2.DynamicRange };
        }

        /// <summary>
        /// Multiplies the acoustic description with the coefficient, its dynamic range then is the product.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="coefficient">The coefficient.</param>
        /// <returns></returns>
        public static AcousticDescription operator *(AcousticDescription fd1, double coefficient)
        {
            return new AcousticDescription { DynamicRange = fd1.DynamicRange * coefficient };
        }

        /// <summary>
        /// Divides the first acoustic description by the second, their dynamic range then is the quotient.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator /(AcousticDescription fd1, AcousticDescription fd2)
        {
            // Floating division: a zero divisor yields Infinity or NaN, with no exception.
            return new AcousticDescription { DynamicRange = fd1.DynamicRange / fd2.DynamicRange };
        }

        /// <summary>
        /// Divides the acoustic description by the coefficient, its dynamic range then is the quotient.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="coefficient">The coefficient.</param>
        /// <returns></returns>
        public static AcousticDescription operator /(AcousticDescription fd1, double coefficient)
        {
            return new AcousticDescription { DynamicRange = fd1.DynamicRange / coefficient };
        }

        /// <summary>
        /// The int overload resolves calls such as sum/count without an explicit cast. The division
        /// is still done in double.
        /// </summary>
        public static AcousticDescription operator /(AcousticDescription fd1, int coefficient)
        {
            return new AcousticDescription { DynamicRange = fd1.DynamicRange / coefficient };
        }


        /// <summary>
        /// less than operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has the lower dynamic range value</returns>
        public static bool operator <(AcousticDescription fd1, AcousticDescription fd2)
        {
            // Any comparison involving a NaN DynamicRange returns false.
            return fd1.DynamicRange < fd2.DynamicRange;
        }

        /// <summary>
        /// less than or equal to operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has a lower or equal dynamic range value</returns>
        public static bool operator <=(AcousticDescription fd1, AcousticDescription fd2)
        {
            return fd1.DynamicRange <= fd2.DynamicRange;
        }

        /// <summary>
        /// greater than operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has the higher dynamic range value</returns>
        public static bool operator >(AcousticDescription fd1, AcousticDescription fd2)
        {
            return fd1.DynamicRange > fd2.DynamicRange;
        }

        /// <summary>
        /// greater than or equal to operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has a higher or equal dynamic range value</returns>
        public static bool operator >=(AcousticDescription fd1, AcousticDescription fd2)
        {
            return fd1.DynamicRange >= fd2.DynamicRange;
        }

        /// <summary>
        /// Gets the max.
        /// </summary>
        /// <param name="fd1">The fd1.</param>
        /// <returns></returns>
        public static AcousticDescription Max(params AcousticDescription[] fd1)
        {
            // An empty argument list makes First() throw. The first element is compared with
            // itself, which leaves the result unchanged.
            var first = fd1.First();
            return fd1.Aggregate(first, (current, frameDescription) => Max(frameDescription, current));
        }

        /// <summary>
        /// Gets the max.
        /// </summary>
        /// <param name="fd1">The fd1.</param>
        /// <param name="fd2">The fd2.</param>
        /// <returns></returns>
        public static AcousticDescription Max(AcousticDescription fd1, AcousticDescription fd2)
        {
            // On equal values, fd2 is returned. A NaN in fd1 is returned as the result, so a NaN
            // frame passed first replaces the running maximum.
            if (fd1.DynamicRange > fd2.DynamicRange)
            {
                return fd1;
            }

            return (!double.IsNaN(fd1.DynamicRange)) ? fd2 : fd1;
        }

        /// <summary>
        /// Gets the min.
        /// </summary>
        /// <param name="fd1">The fd1.</param>
        /// <returns></returns>
        public static AcousticDescription Min(params AcousticDescription[] fd1)
        {
            // An empty argument list makes First() throw.
            var first = fd1.First();
            return fd1.Aggregate(first, (current, frameDescription) => Min(frameDescription, current));
        }

        /// <summary>
        /// Gets the min.
        /// </summary>
        /// <param name="fd1">The fd1.</param>
        /// <param name="fd2">The fd2.</param>
        /// <returns></returns>
        public static AcousticDescription Min(AcousticDescription fd1, AcousticDescription fd2)
        {
            // On equal values, fd2 is returned. A NaN in fd2 is replaced by fd1, so a NaN running
            // minimum gives way to the next frame.
            if (fd1.DynamicRange < fd2.DynamicRange)
            {
                return fd1;
            }

            return (!double.IsNaN(fd2.DynamicRange)) ? fd2 : fd1;
        }
    }
}
