using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Contains information about a configuration setting property.
	/// </summary>
	public class ConfigurationSettingMetadata
	{
		/// <summary>
		/// Gets or sets the GUID.
		/// </summary>
		/// <value>
		/// The GUID.
		/// </value>
		public Guid Guid { get; set; }

		/// <summary>
		/// Gets or sets the name of the setting.
		/// </summary>
		/// <value>
		/// The name of the setting.
		/// </value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the type of the control that should be displayed for the setting.
		/// </summary>
		/// <value>
		/// The type of the control.
		/// </value>
		public DisplayControlType ControlType { get; set; }

		/// <summary>
		/// Gets or sets the description of the setting.
		/// </summary>
		/// <value>
		/// The description of the setting.
		/// </value>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the category of the setting.
		/// </summary>
		/// <value>
		/// The category of the setting.
		/// </value>
		public string Category { get; set; }

		/// <summary>
		/// Gets or sets the model property.
		/// </summary>
		/// <value>
		/// The model property.
		/// </value>
		public PropertyInfo Property { get; set; }

		/// <summary>
		/// Gets or sets the options.
		/// </summary>
		/// <value>
		/// The options.
		/// </value>
		public IEnumerable<KeyValuePair<string, string>> Options { get; set; }

		/// <summary>
		/// Gets or sets the minimum value.
		/// </summary>
		/// <value>
		/// The minimum value.
		/// </value>
		public int MinValue { get; set; }

		/// <summary>
		/// Gets or sets the maximum value.
		/// </summary>
		/// <value>
		/// The maximum value.
		/// </value>
		public int MaxValue { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this setting is roamable.
		/// </summary>
		/// <value>
		/// A value indicating whether this setting is roamable.
		/// </value>
		public bool IsRoamable { get; set; }

		/// <summary>
		/// Gets or sets the target property.
		/// </summary>
		/// <value>
		/// The target property.
		/// </value>
		public PropertyInfo TargetProperty { get; set; }

		/// <summary>
		/// Gets or sets the order.
		/// </summary>
		/// <value>
		/// The order.
		/// </value>
		public int Order { get; set; }
	}
}
