/*
 * Drives the login screen of a freshly built wizard through Ui.SignIn and reads what it leaves in
 * the wizard's InternalParamteres. A verified account stores its RegVerify together with the
 * entered email and password, while an empty password or a refused login shows one dialog and
 * keeps the wizard on LOGIN.
 */
using garvidex.utilities.Wizard;
using Installer.com.garvidex.acc;
using Xunit;

namespace Installer.Tests
{
    public class LoginTests
    {
        [Fact]
        public void VerifiedAccountGoesOnWithItsRegVerify()
        {
            using (frmWizard wizard = Program.CreateWizard(new Log()))
            {
                wizard.Show();
                Ui.SignIn(wizard, "local@example.com", "local1");
                // The login screen keeps the verified account under the "RegVerify" key; the cast
                // throws if anything of another type is stored there.
                RegVerify reg = (RegVerify)wizard.InternalParamteres["RegVerify"];
                Assert.True(reg.IsLocal);
                Assert.Equal("GX-1001-2002", reg.SerialNumber);
                Assert.Equal("LocalT0ken", reg.Token);
                Assert.Equal("local@example.com", wizard.InternalParamteres["Email"]);
                Assert.Equal("local1", wizard.InternalParamteres["Password"]);
            }
        }

        [Fact]
        public void EmptyFieldOrRefusedAccountGetsAMessageAndStays()
        {
            using (frmWizard wizard = Program.CreateWizard(new Log()))
            {
                wizard.Show();
                // No until condition is passed, so each caption is caught only while the message
                // box's own modal loop runs the helper's timer.
                Assert.Equal(new[] { "Login details missing" }, Ui.Dialogs(() => Ui.SignIn(wizard, "local@example.com", "")));
                Assert.Equal(new[] { "Login failed" }, Ui.Dialogs(() => Ui.SignIn(wizard, "local@example.com", "wrong")));
                Assert.Equal("LOGIN", wizard.CurrentScreen.UniqueName);
                // Hashtable returns null for an absent key, so this passes whether the key was
                // never set or was set to null after both failures.
                Assert.Null(wizard.InternalParamteres["RegVerify"]);
            }
        }
    }
}
