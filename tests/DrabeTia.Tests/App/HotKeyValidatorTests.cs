using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrabeTia.Client.Events.HotKeys;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The hot-key validator and the validation rule of the hot-key page, on the program's own
    /// binder (its hot keys kept in the program, as where the system has no global hot keys).
    /// </summary>
    public class HotKeyValidatorTests
    {
        private static readonly HotKeyBinding CtrlAltP = new HotKeyBinding(Keys.P, KeyModifiers.Control | KeyModifiers.Alt);

        [Fact]
        public void AKeyAlreadyBoundMalformedOrReservedIsRefused()
        {
            var commands = new HotKeyCommands();
            commands.Initialize();
            // Not disposed: it would dispose the binder's hidden window, which Mono cannot destroy.
            var validator = new HotKeyValidator(commands);
            {
                Assert.Equal(HotKeyValidity.Valid, validator.Validate(CtrlAltP));
                commands.RegisterHotKey(CtrlAltP);
                Assert.Equal(HotKeyValidity.RegisteredInThisApplication, validator.Validate(CtrlAltP));

                Assert.Equal(HotKeyValidity.Invalid, validator.Validate(new HotKeyBinding(Keys.P, KeyModifiers.None)));
                Assert.Equal(HotKeyValidity.Invalid, validator.Validate(new HotKeyBinding(Keys.ControlKey, KeyModifiers.Shift)));
                Assert.Equal(HotKeyValidity.InvalidCombination, validator.Validate(new HotKeyBinding(Keys.A, KeyModifiers.Shift)));
                Assert.Equal(HotKeyValidity.InvalidCombination, validator.Validate(new HotKeyBinding(Keys.F4, KeyModifiers.Alt)));
                Assert.Equal(HotKeyValidity.InvalidCombination, validator.Validate(new HotKeyBinding(Keys.C, KeyModifiers.Control)));
                // Alt and Control together type characters (AltGr): digits stay free, with Shift too.
                Assert.Equal(HotKeyValidity.InvalidCombination, validator.Validate(new HotKeyBinding(Keys.D1, KeyModifiers.Control | KeyModifiers.Alt | KeyModifiers.Shift)));
                Assert.Equal(HotKeyValidity.Valid, validator.Validate(new HotKeyBinding(Keys.A, KeyModifiers.Shift | KeyModifiers.Control)));
            }
        }

        [Fact]
        public void TheRuleRefusesAKeyAnotherBoxHoldsAndPassesAnEmptyBox()
        {
            // The container is not disposed (it would dispose the binder, see above).
            var container = new Container();
            using (var page = new XtraUserControl())
            {
                var commands = new HotKeyCommands();
                commands.Initialize();
                container.Add(commands, "HotKeyBinder");
                container.Add(page);
                var play = new HotKeyInputControl();
                var rewind = new HotKeyInputControl();
                page.Controls.Add(play);
                page.Controls.Add(rewind);
                var rule = new HotKeyValidationRule(play, rewind);

                commands.RegisterHotKey(CtrlAltP);
                play.HotKey = CtrlAltP;
                Assert.True(rule.Validate(play, null));
                Assert.True(rule.Validate(rewind, null));
                rewind.HotKey = CtrlAltP;
                Assert.False(rule.Validate(rewind, null));
                Assert.False(string.IsNullOrEmpty(rule.ErrorText));
                rewind.HotKey = new HotKeyBinding(Keys.V, KeyModifiers.Control);
                Assert.False(rule.Validate(rewind, null));
            }
        }
    }
}
