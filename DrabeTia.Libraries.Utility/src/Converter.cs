using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace DrabeTia.Libraries.Utility
{
    /// <summary>
    /// Collection of static methods to convert various datatypes.
    /// </summary>
    public sealed class Converter
    {
        #region Constructor ////////////////////////////////////////////////////////////

        /// <summary>
        /// Private constructor to make sure no one tries to instantiate this class.
        /// </summary>
        private Converter() { }

        #endregion

        #region Public methods /////////////////////////////////////////////////////////

        /// <summary>
        /// This method converts the object into a string.
        /// </summary>
        /// <param name="data">The object that is being converted into a string.</param>
        /// <param name="defaultValue">
        /// The default value in case the object cannot be converted into a string,
        /// or the object is null.
        /// </param>
        /// <returns>The object converted or defaultValue.</returns>
        public static string ToString(object data, string defaultValue)
        {
            // A null input returns the default as given; a non-null input is always trimmed.
            string returnValue = defaultValue;

            if (data != null)
            {
                returnValue = data.ToString().Trim();
            }

            return returnValue;
        }

        /// <summary>
        /// This method converts the object into a boolean.
        /// </summary>
        /// <param name="data">The object that is being converted into a string.</param>
        /// <param name="defaultValue">
        /// The default value in case the object cannot be converted into a boolean,
        /// or the object is null.
        /// </param>
        /// <returns>The object converted or defaultValue.</returns>
        public static bool ToBoolean(object data, bool defaultValue)
        {
            bool returnValue = defaultValue;

            if (data != null)
            {
                // TryParse only accepts "True" or "False" in any case, with surrounding spaces
                // allowed; "1", "yes" and similar fall back to the default.
                if (!Boolean.TryParse(data.ToString(), out returnValue))
                {
                    returnValue = defaultValue;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// This method converts a GUID into a type Guid.
        /// </summary>
        /// <param name="guid">The GUID that needs converting.</param>
        /// <param name="defaultValue">
        /// A default value in case the GUID cannot be converted, or the GUID is null.
        /// </param>
        /// <returns>Returns the converted GUID or defaultValue.</returns>
        public static Guid ToGuid(object guid, Guid defaultValue)
        {
            Guid temp = defaultValue;

            if (guid != null)
            {
                string guidValue = guid.ToString();

                try
                {
                    // A non-null object whose ToString is not a GUID leaves the default in place.
                    temp = new Guid(guidValue);
                }
                    //if guidValue is null or an empty string.
                catch (ArgumentNullException) { }
                //if guidValue doesn't follow the format 
                //“HHHHHHHH-HHHH-HHHH-HHHH-HHHHHHHHHHHH,” where H is a hexadecimal digit.
                catch (FormatException) { }
                //if guidValue consists of thirty-one characters.
                catch (OverflowException) { }
            }

            return temp;
        }

        /// <summary>
        /// This method converts the given object in to an integer.
        /// </summary>
        /// <param name="number">The incoming object to be converted.</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null, or cannot be converted,
        /// will be returned.
        /// </param>
        /// <returns>The converted integer or defaultValue.</returns>
        public static Int32 ToInteger(object number, int defaultValue)
        {
            return ToInt32(number, defaultValue);
        }

        /// <summary>
        /// This method converts the given object in to an integer.
        /// </summary>
        /// <param name="number">The incoming object to be converted.</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null, or cannot be converted,
        /// will be returned.
        /// </param>
        /// <returns>The converted integer or defaultValue.</returns>
        public static Int32 ToInt32(object number, int defaultValue)
        {
            Int32 returnValue = defaultValue;

            if (number != null)
            {
                string input = number.ToString();

                try
                {
                    // Parsing uses the culture captured at type load, not the culture current at
                    // the time of the call.
                    returnValue = Int32.Parse(input, Converter.Culture);
                }
                    // when number is null
                catch (ArgumentNullException) { }
                // when number is not a number
                catch (FormatException) { }
                // when number value is too big
                catch (OverflowException) { }
            }

            return returnValue;
        }

        /// <summary>
        /// This method converts the given object in to an integer.
        /// </summary>
        /// <param name="number">The incoming object to be converted.</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null, or cannot be converted,
        /// will be returned.
        /// </param>
        /// <returns>The converted integer or defaultValue.</returns>
        public static Int64 ToInt64(object number, int defaultValue)
        {
            Int64 returnValue = defaultValue;

            if (number != null)
            {
                string input = number.ToString();

                try
                {
                    returnValue = Int64.Parse(input, Converter.Culture);
                }
                    // when number is null
                catch (ArgumentNullException) { }
                // when number is not a number
                catch (FormatException) { }
                // when number value is too big
                catch (OverflowException) { }
            }

            return returnValue;
        }

        /// <summary>
        /// This method converts the given object in to a short.
        /// </summary>
        /// <param name="number">The incoming object to be converted .</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null, 
        /// or cannot be converted, will be returned.
        /// </param>
        /// <returns>The converted short or defaultValue.</returns>
        public static Int16 ToShort(object number, Int16 defaultValue)
        {
            return Converter.ToInt16(number, defaultValue);
        }

        /// <summary>
        /// This method converts the given object in to a short.
        /// </summary>
        /// <param name="number">The incoming object to be converted .</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null, 
        /// or cannot be converted, will be returned.
        /// </param>
        /// <returns>The converted short or defaultValue.</returns>
        public static Int16 ToInt16(object number, Int16 defaultValue)
        {
            Int16 returnValue = defaultValue;

            if (number != null)
            {
                string input = number.ToString();

                try
                {
                    returnValue = Int16.Parse(input, Converter.Culture);
                }
                    // when number is null
                catch (ArgumentNullException) { }
                // when number is not a number
                catch (FormatException) { }
                // when number value is too big
                catch (OverflowException) { }
            }

            return returnValue;
        }

        /// <summary>
        /// This method converts the given object in to a float.
        /// </summary>
        /// <param name="number">The incoming object to be converted.</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null,
        /// or cannot be converted, will be returned.
        /// </param>
        /// <returns>The converted float or defaultValue.</returns>
        public static Single ToSingle(object number, Single defaultValue)
        {
            return Converter.ToFloat(number, defaultValue);
        }

        /// <summary>
        /// This method converts the given object in to a float.
        /// </summary>
        /// <param name="number">The incoming object to be converted.</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null,
        /// or cannot be converted, will be returned.
        /// </param>
        /// <returns>The converted float or defaultValue.</returns>
        public static Single ToFloat(object number, Single defaultValue)
        {
            Single returnValue = defaultValue;

            if (number != null)
            {
                string input = number.ToString();

                try
                {
                    // Values outside the Single range, such as "1e40", raise OverflowException
                    // here and yield the default.
                    returnValue = Single.Parse(input, Converter.Culture);
                }
                    // when number is null
                catch (ArgumentNullException) { }
                // when number is not a number
                catch (FormatException) { }
                // when number value is too big
                catch (OverflowException) { }
            }

            return returnValue;
        }

        /// <summary>
        /// This method converts the given object in to a double.
        /// </summary>
        /// <param name="number">The incoming object to be converted.</param>
        /// <param name="defaultValue">
        /// The default value in case the number is null, or cannot be converted,
        /// will be returned.
        /// </param>
        /// <returns>The converted double or defaultValue.</returns>
        public static double ToDouble(object number, double defaultValue)
        {
            double returnValue = defaultValue;

            if (number != null)
            {
                string input = number.ToString();

                try
                {
                    returnValue = Double.Parse(input, Culture);
                }
                    // when number is null
                catch (ArgumentNullException) { }
                // when number is not a number
                catch (FormatException) { }
                // when number value is too big
                catch (OverflowException) { }
            }

            return returnValue;
        }

        /// <summary>
        /// This method converts the given byte array into a string.
        /// </summary>
        /// <param name="binaryData">The binary data to convert.</param>
        /// <returns>The download string.</returns>
        public static string ByteArrayToString(byte[] binaryData)
        {
            // StreamReader with no encoding given detects a byte order mark and otherwise reads
            // UTF-8.
            MemoryStream ms = null;
            StreamReader reader = null;
            string aString = string.Empty;

            try
            {
                ms = new MemoryStream(binaryData);
                reader = new StreamReader(ms);
                aString = reader.ReadToEnd();
            }
            catch
            {
                // Any failure, including a null array, returns null rather than an empty string.
                aString = null;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }

                if (reader != null)
                {
                    reader.Close();
                }
            }

            return aString;
        }

        #endregion

        #region Private members ////////////////////////////////////////////////////////

        /// <summary>
        /// This is captured once, from the thread that first touches the type, and is then shared
        /// by every thread.
        /// </summary>
        private static readonly CultureInfo Culture = Thread.CurrentThread.CurrentCulture;

        #endregion
    }
}
