/*
 * A text box for picking a hot key. Typed characters are suppressed, and on each key release the
 * pressed combination becomes a candidate binding. The candidate is shown unless the validator
 * rates it Invalid. Backspace, Delete and Ctrl+Delete reset the value to None, and Shift+Insert is
 * swallowed. Validation builds a HotKeyValidator on first use from the IHotKeyBinder component
 * named "HotKeyBinder" in the parent's container.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    public class HotKeyInputControl : TextEdit
    {
        private HotKeyValidator validator;
        private readonly HotKeyTranslator hotKeyTranslator;

        public HotKeyInputControl()
        {
            // An empty menu replaces the default edit menu. The overridden setter ignores any
            // assigned value and keeps this one.
            this.dummy = new ContextMenu();
            base.ContextMenu = this.dummy;

            // Shown before any key is chosen, since Redraw runs only when HotKey changes.
            this.Text = "None";
            this.KeyPress += HotkeyControl_KeyPress;
            this.KeyUp += this.OnKeyUp;
            this.hotKeyTranslator = new HotKeyTranslator();
        }
        readonly ContextMenu dummy;
        public override ContextMenu ContextMenu
        {
            get { return this.dummy; }
            set { base.ContextMenu = this.dummy; }
        }


        public void Clear()
        {
            this.HotKey = HotKeyBinding.None;
        }

        private HotKeyBinding hotKey;
        public HotKeyBinding HotKey
        {
            get { return this.hotKey; }
            set
            {
                // Compared before assigning so the text is redrawn only when the binding actually
                // changes.
                var hasChanged = !value.Equals(this.hotKey);
                this.hotKey = value;
                if (hasChanged)
                    this.Redraw();
            }
        }

        internal void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                this.ResetHotkey();
                return;   // Done handling unbound cases
            }

            var candidate = new HotKeyBinding(e);

            //Dont show them the key up until they have something pressed down as the control key etc.
            var validity = this.Validate(candidate);
            // Combinations the validator rates Invalid are not shown, so the box keeps its previous
            // key.
            if (validity == HotKeyValidity.Invalid)
                return;

            this.HotKey = candidate;
            this.Redraw();
        }

        internal HotKeyValidity Validate(HotKeyBinding binding)
        {
            if (this.validator == null)
            {
                //Make sure that our container has an HotKeyBinder on it for when the control gets dragged on to the form.
                var hotKeyBinder = this.Parent.Container.Components["HotKeyBinder"] as IHotKeyBinder;
                if (hotKeyBinder == null)
                {
                    throw new System.InvalidOperationException("Couldn't get a hot key binder");
                }
                this.validator = new HotKeyValidator(hotKeyBinder);
            }

            return this.validator.Validate(binding);
        }

        static void HotkeyControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press handled keeps characters from being typed into the box.
            e.Handled = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The flag sum 2+4+8+32 is 46, which equals Keys.Delete, so the second test matches
            // Ctrl+Delete.
            if (keyData == Keys.Delete || keyData == (Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control))
            {
                this.ResetHotkey();
                return true;
            }

            // 1+4+8+32 is 45, which equals Keys.Insert, so Shift+Insert (paste) is consumed and
            // the text can't be pasted over.
            if (keyData == (Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Shift))
                return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void ResetHotkey()
        {
            this.HotKey = HotKeyBinding.None;
            // Redraws even when HotKey was already None, so the text returns to Translate(None),
            // which is "None".
            this.Redraw();
        }

        private void Redraw()
        {
            this.Text = this.hotKeyTranslator.Translate(this.HotKey);
        }
    }
}
