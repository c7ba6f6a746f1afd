using System.IO.Audio;

namespace Core.Audio.Pipes
{
    /// <summary>
    /// A three-dimensional description of a specific frame of audio data that retains the audio content alongside the dynamic range information.
    /// </summary>
    internal class AudioAcousticDescription : AcousticDescription
    {
        /// <summary>
        /// Gets or sets the frame order, each frame is numbered incremently for ease of comparison.
        /// </summary>
        /// <value>The frame order.</value>
        public long FrameOrder { get; set; }

        /// <summary>
        /// Gets or sets the wave buffer associated with this frame description.
        /// </summary>
        /// <value>
        /// The wave buffer.
        /// </value>
        public WaveBuffer AudioData { get; set; }

        /// <summary>
        /// Adds two acoustic descriptions together, their dynamic range then is the summed.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator +(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            // The result is a plain AcousticDescription that carries no audio data.
            return new AcousticDescription {DynamicRange = fd1.DynamicRange + fd2.DynamicRange};
        }

        /// <summary>
        /// Adds decibels to the acoustic description, its dynamic range then is the sum.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="decibels">The decibels.</param>
        /// <returns></returns>
        public static AudioAcousticDescription operator +(AudioAcousticDescription fd1, double decibels)
        {
            // The operators that take a number keep AudioData. FrameOrder is not carried over and
            // reads 0 on the result.
            return new AudioAcousticDescription {AudioData = fd1.AudioData, DynamicRange = fd1.DynamicRange + decibels};
        }

        /// <summary>
        /// Subtracts the second acoustic description from the first, their dynamic range then is the difference.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator -(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            return new AcousticDescription {DynamicRange = fd1.DynamicRange - fd2.DynamicRange};
        }

        /// <summary>
        /// Subtracts decibels from the acoustic description, its dynamic range then is the difference.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="decibels">The decibels.</param>
        /// <returns></returns>
        public static AudioAcousticDescription operator -(AudioAcousticDescription fd1, double decibels)
        {
            return new AudioAcousticDescription {AudioData = fd1.AudioData, DynamicRange = fd1.DynamicRange - decibels};
        }

        /// <summary>
        /// Multiplies the second acoustic description with the first, their dynamic range then is the product.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator *(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            return new AcousticDescription {DynamicRange = fd1.DynamicRange*fd2.DynamicRange};
        }

        /// <summary>
        /// Multiplies the acoustic description with the coefficient, its dynamic range then is the product.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="coefficient">The coefficient.</param>
        /// <returns></returns>
        public static AudioAcousticDescription operator *(AudioAcousticDescription fd1, double coefficient)
        {
            return new AudioAcousticDescription {AudioData = fd1.AudioData, DynamicRange = fd1.DynamicRange*coefficient};
        }

        /// <summary>
        /// Divides the first acoustic description by the second, their dynamic range then is the quotient.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="fd2">Second acoustic description.</param>
        /// <returns></returns>
        public static AcousticDescription operator /(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            return new AcousticDescription {DynamicRange = fd1.DynamicRange/fd2.DynamicRange};
        }

        /// <summary>
        /// Divides the acoustic description by the coefficient, its dynamic range then is the quotient.
        /// </summary>
        /// <param name="fd1">First acoustic description.</param>
        /// <param name="coefficient">The coefficient.</param>
        /// <returns></returns>
        public static AudioAcousticDescription operator /(AudioAcousticDescription fd1, double coefficient)
        {
            return new AudioAcousticDescription {AudioData = fd1.AudioData, DynamicRange = fd1.DynamicRange/coefficient};
        }

        /// <summary>
        /// The int divisor is converted to double, so the division is not truncated. A divisor of 0
        /// gives Infinity or NaN rather than an exception.
        /// </summary>
        public static AudioAcousticDescription operator /(AudioAcousticDescription fd1, int coefficient)
        {
            return new AudioAcousticDescription { AudioData = fd1.AudioData, DynamicRange = fd1.DynamicRange / coefficient };
        }


        /// <summary>
        /// less than operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has the lower dynamic range value</returns>
        public static bool operator <(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            // Operators are chosen by the static types of the operands. A null operand throws
            // NullReferenceException.
            return fd1.DynamicRange < fd2.DynamicRange;
        }

        /// <summary>
        /// less than or equal to operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has a lower or equal dynamic range value</returns>
        public static bool operator <=(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            return fd1.DynamicRange <= fd2.DynamicRange;
        }

        /// <summary>
        /// greater than operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has the higher dynamic range value</returns>
        public static bool operator >(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            return fd1.DynamicRange > fd2.DynamicRange;
        }

        /// <summary>
        /// greater than or equal to operator
        /// </summary>
        /// <param name="fd1">AcousticDescription item 1</param>
        /// <param name="fd2">AcousticDescription item 2</param>
        /// <returns>true if item 1 has a higher or equal dynamic range value</returns>
        public static bool operator >=(AudioAcousticDescription fd1, AcousticDescription fd2)
        {
            return fd1.DynamicRange >= fd2.DynamicRange;
        }
    }
}
