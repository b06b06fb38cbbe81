/*
 * Hosts the system type screen's control alone in a plain form, seeds the InternalParamteres
 * values it reads, and checks which panels the account's flags show and which system Save records
 * after clicks on panels or their labels. Matching turns a panel check into a space-separated list
 * of panel names in the fixed Panels order, so expected values can be written as strings.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using garvidex.utilities.Controls;
using garvidex.utilities.Wizard;
using Installer.com.garvidex.acc;
using Installer.Screens;
using Telerik.WinControls.UI;
using Xunit;

namespace Installer.Tests
{
    public class SystemScreenTests
    {
        private static readonly string[] Panels = { "panelAnywhere", "panelExpress", "panelLocal", "panelClient" };

        private static WizardBaseControl ShowScreen(RegVerify reg)
        {
            WizardBaseControl control = new SystemSelect().control;
            control.InternalParamteres["Log"] = new Log();
            control.InternalParamteres["RegVerify"] = reg;
            control.InternalParamteres["GoingBack"] = false;
            Form form = new Form();
            form.Controls.Add(control);
            form.Show();
            control.InitExec();
            return control;
        }

        private static string Matching(Control screen, System.Func<PeldevioPanel, bool> condition)
        {
            // Example: for a local account with a serial number, the visibility check yields
            // "panelAnywhere panelLocal panelClient"; Find throws if a panel name is missing.
            return string.Join(" ", Panels.Where(p => condition(Ui.Find<PeldevioPanel>(screen, p))));
        }

        /// <summary>
        /// Rows: an Anywhere account sees only panelAnywhere; otherwise a serial number swaps
        /// panelExpress for panelLocal, and a non-local account loses panelClient.
        /// </summary>
        [Theory]
        [InlineData(false, true, "", "panelAnywhere panelExpress panelClient")]
        [InlineData(false, true, "GX-1001-2002", "panelAnywhere panelLocal panelClient")]
        [InlineData(false, false, "", "panelAnywhere panelExpress")]
        [InlineData(true, false, "", "panelAnywhere")]
        public void ShowsThePanelsTheAccountAllows(bool isAnywhere, bool isLocal, string serialNumber, string visible)
        {
            WizardBaseControl screen = ShowScreen(new RegVerify { IsAnywhere = isAnywhere, IsLocal = isLocal, SerialNumber = serialNumber });
            Assert.Equal(visible, Matching(screen, p => p.Visible));
            screen.FindForm().Close();
        }

        [Fact]
        public void ClickedPanelIsHighlightedAndSaveRecordsItsSystem()
        {
            WizardBaseControl screen = ShowScreen(new RegVerify { IsLocal = true });
            // Save with nothing selected returns false and raises one "System type not selected"
            // dialog.
            Assert.Equal(new[] { "System type not selected" }, Ui.Dialogs(() => Assert.False(screen.Save())));

            Ui.Click(Ui.Find<RadLabel>(screen, "radLabel1"));
            Ui.Click(Ui.Find<RadLabel>(screen, "radLabel6"));
            // After the two label clicks, only panelExpress has this colour as its second back
            // colour, and Save then records LOCAL.
            Color orange = Color.FromArgb(227, 159, 70);
            Assert.Equal("panelExpress", Matching(screen, p => p.PanelElement.PanelFill.BackColor2 == orange));
            Assert.True(screen.Save());
            Assert.Equal("LOCAL", screen.InternalParamteres["SelectedSystem"]);

            // Clicking the panel itself, not one of its labels, moves the selection to ANYWHERE.
            Ui.Click(Ui.Find<PeldevioPanel>(screen, "panelAnywhere"));
            Assert.True(screen.Save());
            Assert.Equal("ANYWHERE", screen.InternalParamteres["SelectedSystem"]);
            screen.FindForm().Close();
        }
    }
}
