/*
 * Base request fields shared by most parameter classes: user id, password and user type fill parm1
 * to parm3. UserTypeTypeConverter controls how the user type is written and read. It swaps the
 * numbers for Typist and Author in both directions and leaves Manager as is. Because of that, a
 * value written by ConvertTo reads back unchanged through ConvertFrom.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using Drabetia.Dictation.Core;
	using Drabetia.Dictation.Data.Entities;

	[DataContract]
	public class DataProviderParameters
	{
		[DataMember]
		[Parameter(1)]
		public virtual int UserId { get; set; }

		[DataMember]
		[Parameter(2)]
		public virtual string Password { get; set; }

		/// <summary>
		/// ParameterSerializer builds this converter from the attribute's type name in both
		/// directions, so the user type is not sent as its plain enum number.
		/// </summary>
		[DataMember]
		[Parameter(3)]
		[TypeConverter(typeof(UserTypeTypeConverter))]
		public virtual UserType UserType { get; set; }
	}

	public class UserTypeTypeConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");

			if (destinationType == typeof(string))
			{
				if (value == null)
					return string.Empty;

				// An int is accepted here because ParameterSerializer casts enum values to int
				// before converting them.
				if (value.GetType() != typeof(UserType) && value.GetType() != typeof(int))
					throw GetConvertToException(value, destinationType);

				UserType convertedValue = (UserType)value;
				switch (convertedValue)
				{
					case UserType.Typist:
						convertedValue = UserType.Author;
						break;

					case UserType.Author:
						convertedValue = UserType.Typist;
						break;

					case UserType.Manager:
						convertedValue = UserType.Manager;
						break;

					default:
						throw new ArgumentOutOfRangeException();
				}

				return ((int)convertedValue).ToString(System.Globalization.CultureInfo.CurrentCulture);
			}

			throw GetConvertToException(value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// ParameterSerializer never passes missing values here. A non-numeric string makes
			// int.Parse throw, and any number outside the three types throws below.
			var parsedValue = (UserType)int.Parse((string)value);
			switch (parsedValue)
			{
				case UserType.Author:
					parsedValue = UserType.Typist;
					break;

				case UserType.Typist:
					parsedValue = UserType.Author;
					break;

				case UserType.Manager:
					parsedValue = UserType.Manager;
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
			return parsedValue;

		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string);
		}
	}
}
