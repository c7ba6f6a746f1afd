/*
 * A value type pairing a Forms key code with KeyModifiers flags, used as the dictionary key for
 * registrations and command mappings. Equality is the struct's default, comparing Key and
 * Modifiers. A binding can be built from explicit values, from a packed integer, or from a
 * KeyEventArgs. ToString produces the display text the translator and input box show.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public struct HotKeyBinding
    {
        /// <summary>
        /// The empty binding, with no key and no modifiers; the input control assigns it to clear
        /// its value.
        /// </summary>
        public static HotKeyBinding None = new HotKeyBinding(Keys.None, KeyModifiers.None);
        internal static HotKeyBinding WindowsKeyA = new HotKeyBinding(Keys.A, KeyModifiers.Win);
        internal static HotKeyBinding CtrlAltA = new HotKeyBinding(Keys.A, KeyModifiers.Alt | KeyModifiers.Control);
        internal static HotKeyBinding WindowsExplorer = new HotKeyBinding(Keys.E, KeyModifiers.Win);

        public HotKeyBinding(Keys key, KeyModifiers modifiers)
            : this()
        {
            this.Key = key;
            this.Modifiers = modifiers;
        }
        public HotKeyBinding(int keyFlags)
            : this()
        {
            // The key comes from the high 16 bits and the modifiers from the low 16. For example,
            // 0x00410002 gives Key 0x41 (Keys.A) and Modifiers (KeyModifiers)2.
            this.Key = (Keys)((keyFlags >> 16) & 65535);
            this.Modifiers = (KeyModifiers)((uint)keyFlags & 65535U);
        }
        /// <summary>
        /// Only Control, Alt and Shift are carried over, because those are the only modifier flags
        /// Keys defines.
        /// </summary>
        public HotKeyBinding(KeyEventArgs args)
            : this()
        {
            // KeyCode excludes the modifier bits, so Key holds the bare key.
            this.Key = args.KeyCode;
            this.Modifiers = KeyModifiers.None;
            if ((args.Modifiers & Keys.Control) == Keys.Control)
                this.Modifiers |= KeyModifiers.Control;
            if ((args.Modifiers & Keys.Alt) == Keys.Alt)
                this.Modifiers |= KeyModifiers.Alt;
            if ((args.Modifiers & Keys.Shift) == Keys.Shift)
                this.Modifiers |= KeyModifiers.Shift;
        }

        public Keys Key { get; set; }

        /// <summary>
        /// Derived from Modifiers, so only Key and Modifiers are persisted in XML.
        /// </summary>
        [XmlIgnore]
        public bool Control
        {
            get { return (this.Modifiers & KeyModifiers.Control) == KeyModifiers.Control; }
        }

        [XmlIgnore]
        public bool Alt
        {
            get { return (this.Modifiers & KeyModifiers.Alt) == KeyModifiers.Alt; }
        }

        [XmlIgnore]
        public bool Shift
        {
            get { return (this.Modifiers & KeyModifiers.Shift) == KeyModifiers.Shift; }
        }

        /// <summary>
        /// Encodes the modifier keys for this binding using KeyModifiers.
        /// </summary>
        public KeyModifiers Modifiers { get; set; }

        private const string keyDelimiter = " + ";

        /// <summary>
        /// Modifier names go in the order Control, Alt, Shift, with " + " between them and before
        /// the key. Control|Shift with A gives "Control + Shift + A"; with no modifiers it is just
        /// "A".
        /// </summary>
        public override string ToString()
        {
            if (this.Modifiers == KeyModifiers.None)
                return this.Key.ToString();

            StringBuilder builder = new StringBuilder();
            if (this.Control)
            {
                builder.Append(KeyModifiers.Control);
                if (this.Alt || this.Shift)
                    builder.Append(keyDelimiter);
            }

            if (this.Alt)
            {
                builder.Append(KeyModifiers.Alt);
                if (this.Shift)
                    builder.Append(keyDelimiter);
            }

            if (this.Shift)
            {
                builder.Append(KeyModifiers.Shift);
            }

            builder.Append(keyDelimiter);
            builder.Append(this.Key);

            return builder.ToString();
        }
    }
}
