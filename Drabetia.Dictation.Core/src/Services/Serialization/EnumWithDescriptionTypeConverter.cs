using System;
using System.ComponentModel;
using System.Globalization;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    /// <summary>
    /// Converter used in configuration to serialize and deserialize 
    ///   enum-types to a string.
    /// First looks to extract a Description attribute from the enum,
    ///   second try to use the integers stored in the enum at runtime.
    /// To use, add this at the class level:
    /// [TypeConverter(typeof(EnumWithDescriptionTypeConverter))]
    /// </summary>
    public class EnumWithDescriptionTypeConverter : TypeConverter
    {
        private readonly Type enumType;

        /// <summary>
        /// The constructor's type is used only by ConvertFrom; ConvertTo works from the runtime
        /// type of the value.
        /// </summary>
        public EnumWithDescriptionTypeConverter(Type enumType)
        {
            this.enumType = enumType;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            // String is the only supported target, and null converts to an empty string.
            if (destinationType == typeof(string))
            {
                if (value == null)
                {
                    return string.Empty;
                }

                // A value that matches no declared member gives a null name, which GetField
                // rejects.
                Type enumType = value.GetType();
                if (!enumType.IsEnum)
                {
                    throw GetConvertToException(value, destinationType);
                }

                // Fetch the name of the enum
                string name = Enum.GetName(enumType, value);
                // Find the FieldInfo for the given name
                var fieldInfo = enumType.GetField(name);
                // Look for a DescriptionAttribute
                var descriptionAttribute = ReflectionUtilities.GetAttribute<DescriptionAttribute>(fieldInfo);

                if (descriptionAttribute != null)
                {
                    return descriptionAttribute.Description;
                }
                else
                {
                    // If we cannot find the DescriptionAttribute, return the enum name 
                    return name;
                }
            }

            throw GetConvertToException(value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Null converts to the enum's zero value.
            if (value == null) return Activator.CreateInstance(enumType);

            string valueAsString = value.ToString();
            // go though all the fields and look to see if there is a DescriptionAttribte
            foreach (var fieldInfo in enumType.GetFields())
            {
                var attribute = ReflectionUtilities.GetAttribute<DescriptionAttribute>(fieldInfo);

                // Only members with a Description are considered, and case is ignored. A
                // description that equals another member's name wins over that name.
                if (attribute != null && attribute.Description.Equals(valueAsString, StringComparison.OrdinalIgnoreCase))
                {
                    return Enum.Parse(enumType, fieldInfo.Name, true);
                }
            }

            // if no attribute found with this description value, let Enum.Parse try and resolve
            return Enum.Parse(enumType, valueAsString, true);
        }
    }
}
