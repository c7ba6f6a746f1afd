using System;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Provides settings for a <see cref="ConfigurationSettingMetadata">configuration setting</see>.
	/// </summary>
	public class SettingAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingAttribute"/> class.
		/// </summary>
		/// <param name="guid">The identifier of the setting.</param>
		public SettingAttribute(String guid)
		{
			// Parsing throws FormatException for text that is not a GUID, so a malformed attribute
			// value only fails when it is read by reflection.
			Guid = new Guid(guid);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingAttribute"/> class.
		/// </summary>
		/// <param name="guid">The identifier of the setting.</param>
		public SettingAttribute(Guid guid)
		{
			Guid = guid;
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public Guid Guid { get; set; }

		/// <summary>
		/// Gets or sets the type of the control.
		/// </summary>
		/// <value>
		/// The type of the control.
		/// </value>
		public DisplayControlType ControlType { get; set; }
	}
}
