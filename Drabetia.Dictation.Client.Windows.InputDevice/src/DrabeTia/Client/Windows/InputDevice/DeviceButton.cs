namespace DrabeTia.Client.Windows.InputDevice
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;
    using Drabetia.Client.Services.InputDevice;
    /// <summary>
    /// Represents buttons or pedals that can be attached to the computer on which
    /// Dictate or Transcriber is running. The DeviceButton extends the Component
    /// class so that the visual design tools work properly, but it is never displayed.
    /// </summary>
    [TypeConverter(typeof(DeviceButtonConverter))]
    [Designer(typeof(DeviceButtonDesigner))]
    [DesignerSerializer(typeof(LocalizedConstructorCodeDomSerializer), typeof(CodeDomSerializer))]
    [ToolboxItem(false)]
    [Localizable(true)]
    [DesignTimeVisible(false)]
    public class DeviceButton : Component, IDeviceButton
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable { get { return true; } }

        /// <summary>
        /// The Name is the static name for a button. This name should be formatted in
        /// such a way that it can be used as a property in code - the designer
        /// assumes that all names will be the name of a field, and it generates the
        /// same name in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Name { get; protected internal set; }

        /// <summary>
        /// Gets or sets Display Name - the friendly name for the button is the
        /// DisplayName. This name is good for display in a tool tip. Unless the button
        /// is a generic HID button, it is recommended that this field not be modified.
        /// </summary>
        [Category("Appearance")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets TheToggleCount - used for localization - set to 1 for singular
        /// instances, 2 or greater for plural instances, and 0 to undefined.
        /// </summary>
        /// <value>
        /// The toggle count.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ToggleCount { get; set; }
        #endregion
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the DeviceButton class from being created.
        /// </summary>
        protected internal DeviceButton()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DeviceButton class.
        /// </summary>
        /// <param name="name">
        /// The static name for the button. This name should be formatted in such a way
        /// that it can be used as a property in code - the designer assumes that all
        /// names will be the name of a field, and it generates the same name in code.
        /// </param>
        /// <param name='displayName'>
        /// The friendly name for the button. This name is good for display in a tool
        /// tip. Unless the button is a generic HID button, it is recommended that
        /// this field not be modified.
        /// </param>
        public DeviceButton(
            string name,
            [Localizable(true)] string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        /// <summary>
        /// Initializes a new instance of the DeviceButton class.
        /// </summary>
        /// <param name="name">
        /// The static name for the button. This name should be formatted in such a way
        /// that it can be used as a property in code - the designer assumes that all
        /// names will be the name of a field, and it generates the same name in code.
        /// </param>
        public DeviceButton(string name)
        {
            Name = name;
            // With no display name given, the fixed name doubles as the friendly name.
            DisplayName = name;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Compares two buttons for equality. This is just the basic comparison
        /// operator.
        /// </summary>
        /// <returns><c>true</c> if the specified <see cref="DeviceButton"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <c>false</c>.</returns>
        /// <param name="other">The <see cref="T:DeviceButton"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public bool Equals(DeviceButton other)
        {
            // This uses the reference comparison because no == operator is declared for
            // DeviceButton, so it cannot recurse into Equals.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality uses only Name and DisplayName; ToggleCount and IsAvailable are ignored, so
            // two buttons that differ only in ToggleCount compare equal.
            return (Equals(other.Name, this.Name) && Equals(other.DisplayName, this.DisplayName));
        }

        /// <summary>
        /// Compares the specified <see cref="DeviceButton"/> to this 
        /// object for equality.
        /// </summary>
        /// <returns><c>true</c> if both objects are equal; otherwise, <c>false</c>.</returns>
        /// <param name="obj">The object to compare.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type check makes an instance of a derived class never equal to a
            // DeviceButton, even with the same names, which keeps equality symmetric between the
            // two types.
            if (obj.GetType() != typeof(DeviceButton))
            {
                return false;
            }

            return this.Equals((DeviceButton)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures such as a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by the prime 397 before the XOR keeps swapped values from colliding;
                // for example Name "A" with DisplayName "B" hashes differently from Name "B" with
                // DisplayName "A". A null field contributes 0, and unchecked lets the
                // multiplication wrap on overflow instead of throwing.
                return ((this.Name != null ? this.Name.GetHashCode() : 0) * 397) ^ (this.DisplayName != null ? this.DisplayName.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Formats the object as a string
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the value of the object
        /// </returns>
        public override string ToString()
        {
            // Only Name is shown, so two buttons with different display names produce the same
            // text.
            return "DeviceButton: " + this.Name;
        }

        #endregion
    }

    /// <summary>
    /// Defines a design that allows the footpedal button to be serialized
    /// correctly into code, With only one property exposed in the designer rather
    /// than both the Name and DisplayName properties.
    /// </summary>
    public class DeviceButtonDesigner : ComponentDesigner
    {
        /// <summary>
        /// The button this designer is representing.
        /// </summary>
        private DeviceButton button;

        /// <summary>
        /// Gets the name of the button.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                if (this.button == null)
                {
                    return null;
                }

                return this.button.Name;
            }

            set
            {
                if (this.button != null)
                {
                    this.button.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        public string DisplayName
        {
            get
            {
                if (this.button == null)
                {
                    return null;
                }

                return this.button.DisplayName;
            }

            set
            {
                if (this.button != null)
                {
                    this.button.DisplayName = value;
                }
            }
        }

        #region Methods

        /// <summary>
        /// Allows a designer to add items to the set of properties that it exposes
        /// through a TypeDescriptor.
        /// </summary>
        /// <param name="properties">
        /// A string dictionary containing properties. The allowable values for properties
        /// in this string dictionary are dependent on the component type (class referenced
        /// by the component's Type property). The optional properties that a component class
        /// supports are provided through its TypeDescriptor in the form of TypeConverter,
        /// TypeEditor, and general member attributes.
        /// </param>
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
        }

        /// <summary>
        /// Allows a designer to change or remove items from the set of properties
        /// that it exposes through a TypeDescriptor.
        /// </summary>
        /// <param name="properties">
        /// A string dictionary containing properties. The allowable values for properties
        /// in this string dictionary are dependent on the component type (class referenced
        /// by the component's Type property). The optional properties that a component class
        /// supports are provided through its TypeDescriptor in the form of TypeConverter,
        /// TypeEditor, and general member attributes.
        /// </param>
        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            base.PostFilterProperties(properties);
            // Name is replaced with a designer-owned property marked Hidden, so the property grid
            // edits it through this designer while the serializer writes nothing for it; the value
            // reaches code only through the constructor arguments built by DeviceButtonConverter.
            properties["Name"] = TypeDescriptor.CreateProperty(
                typeof(DeviceButtonDesigner),
                "Name",
                typeof(string),
                new Attribute[] { new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden) });
        }

        /// <summary>
        /// Initializes the designer with the specified component.
        /// </summary>
        /// <param name="component">The component to associate with the designer.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            // The cast leaves button null for any component that is not a DeviceButton; the Name
            // and DisplayName accessors then return null and ignore assignments instead of
            // throwing.
            this.button = component as DeviceButton;
        }
        #endregion
    }

    /// <summary>
    /// A type converter for creating code for this button. Since the two
    /// parameters of the constructor for the footpedal should correspond to the
    /// DisplayName and Name, it is necessary to create code that gets these in the
    /// correct order.
    /// </summary>
    public class DeviceButtonConverter : TypeConverter
    {
        #region Methods

        /// <summary>
        /// Returns whether this converter can convert the object to the specified
        /// type, using the specified context.
        /// </summary>
        /// <param name="context">
        /// An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a
        /// format context.
        /// </param>
        /// <param name="destinationType">
        /// A <see cref="T:System.Type"/> that represents the type you want to convert to.
        /// </param>
        /// <returns>
        /// <c>true</c> if this converter can perform the conversion; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only InstanceDescriptor is reported, so the code serializer is the intended
            // consumer; other destination types are not advertised, though ConvertTo still passes
            // them to the base converter.
            return destinationType == typeof(InstanceDescriptor);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified
        /// context and culture information.
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that provides a format context.
        /// </param>
        /// <param name="culture">
        /// A CultureInfo object. If a null reference is passed,
        /// the current culture is assumed.
        /// </param>
        /// <param name="value">
        /// The Object to convert.
        /// </param>
        /// <param name="destinationType">
        /// The Type to convert the value parameter to.
        /// </param>
        /// <returns>
        /// An Object that represents the converted value.
        /// </returns>
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            // If value is not a DeviceButton, button is null and the InstanceDescriptor branch
            // throws when reading its properties.
            DeviceButton button = value as DeviceButton;
            if (destinationType == typeof(InstanceDescriptor))
            {
                // The argument order here must match the (name, displayName) constructor; the
                // generated designer code calls that constructor with the values in this order, so
                // swapping them would swap Name and DisplayName when the form is reloaded.
                ConstructorInfo constructor = typeof(DeviceButton).GetConstructor(new Type[] { typeof(string), typeof(string) });
                // Both values are passed as strings so the serializer can emit literals;
                // DisplayName is the parameter marked Localizable, which lets the localized
                // constructor serializer move it into resources while Name stays a fixed literal.
                string[] properties = { button.Name, button.DisplayName };
                return new InstanceDescriptor(constructor, properties);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion
    }
}
