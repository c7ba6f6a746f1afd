/*
 * Converts enum values to and from their integer form instead of their member names, so a value is
 * written as "2" rather than as its name, and an empty string reads back as the enum's zero value
 * by being parsed again as "0". ConvertTo handles int and string targets itself and passes every
 * other target to EnumConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Drabetia.Dictation.Core.Errors;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class NumericEnumTypeConverter : EnumConverter
    {
        public NumericEnumTypeConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            var valueType = value.GetType();

            if (!valueType.IsEnum)
            {
                throw new ArgumentException("Expected an enum, but type was " + valueType);
            }

            if (destinationType == typeof(int))
            {
                // Unboxing to int only works for enums whose underlying type is int; an enum based
                // on another integral type throws InvalidCastException here.
                return (int)value;
            }

            if (destinationType == typeof(string))
            {
                // The culture may be null, in which case ToString falls back to the current
                // culture.
                return ((int)value).ToString(culture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var str = value as string;

            // Only the exact empty string is redirected; whitespace-only text and non-string
            // values go straight to EnumConverter.
            if (str != null && str == string.Empty)
            {
                return this.ConvertFrom(context, culture, "0");
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
