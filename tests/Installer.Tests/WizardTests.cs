/*
 * Runs the whole wizard from a clean machine. A local account moves from LOGIN to SYSTEMTYPE and
 * Back returns it to LOGIN, while an Anywhere account skips the system type screen, reaches
 * INSTALL with SelectedSystem set to ANYWHERE, and Back from there lands on LOGIN.
 */
using garvidex.utilities.Wizard;
using Installer.Screens;
using Xunit;

namespace Installer.Tests
{
    public class WizardTests
    {
        [Fact]
        public void NextAndBackFollowSortOrderAndSkipTheScreensThatSaySo()
        {
            Ui.CleanMachine();
            using (frmWizard wizard = Program.CreateWizard(new Log()))
            {
                wizard.Show();
                Assert.Equal("LOGIN", wizard.CurrentScreen.UniqueName);
                Ui.SignIn(wizard, "local@example.com", "local1");
                Assert.Equal("SYSTEMTYPE", wizard.CurrentScreen.UniqueName);
                wizard.Back();
                Assert.Equal("LOGIN", wizard.CurrentScreen.UniqueName);

                ctrInstall install = null;
                // The until check stores the current screen in install and ends the wait at once
                // when it is not the install screen; otherwise the wait ends only when every
                // install step is Installed, a dialog appears, or time runs out.
                Ui.Dialogs(() => Ui.SignIn(wizard, "anywhere@example.com", "anywhere1"), () => (install = wizard.CurrentScreen.control as ctrInstall) == null || install.InstallSteps.TrueForAll(s => s.Installed));
                Assert.Equal("INSTALL", wizard.CurrentScreen.UniqueName);
                Assert.Equal("ANYWHERE", wizard.InternalParamteres["SelectedSystem"]);
                wizard.Back();
                Assert.Equal("LOGIN", wizard.CurrentScreen.UniqueName);
            }
        }
    }
}
