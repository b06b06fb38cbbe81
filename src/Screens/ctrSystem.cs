/*
 * Runs one wizard step where the user picks an install type by clicking one of four option panels.
 * Every panel and label click goes to selectPanel_Click, which highlights the chosen panel and
 * stores its Name in selectedPanel. InitExec clears the choice and hides panels according to the
 * RegVerify entry in InternalParamteres. Save then turns the stored panel name into a
 * SelectedSystem string. For the client option it first requires the server details dialog to
 * return OK. It also logs the result.
 */
using System;
using System.Windows.Forms;
using Installer.Common;
using garvidex.utilities.Wizard;
using Microsoft.Win32;
using Installer.com.garvidex;

namespace Installer.Screens
{
    public partial class ctrSystem : WizardBaseControl
    {
        /// <summary>
        /// Holds the designer Name of the highlighted panel, or "" when nothing is chosen. Save
        /// compares it with literal names, so renaming a panel in the designer breaks the mapping.
        /// </summary>
        private string selectedPanel = "";

        public ctrSystem()
        {
            InitializeComponent();          
        }

        public override void InitExec()
        {
            SetAllDeactive();
            ((Log)this.InternalParamteres["Log"]).AddRecord("System select screen");

            // The rules add up and only ever hide panels; nothing here sets Visible back to true.
            // For example, IsLocal true with serial "X1" hides Express only. IsAnywhere hides
            // Client, Local and Express, which leaves Anywhere. Neither flag with an empty serial
            // leaves Anywhere and Express.
            if (this.InternalParamteres["RegVerify"] != null)
            {
                com.garvidex.acc.RegVerify rv = this.InternalParamteres["RegVerify"] as com.garvidex.acc.RegVerify;
                //Show express only if it is a express Account
                if (rv.IsLocal && rv.SerialNumber != "")
                {
                    this.panelExpress.Visible = false;
                }
                //Show local instance only if it is not an express account
                if (rv.IsLocal && rv.SerialNumber == "")
                {
                    this.panelLocal.Visible = false;
                }
                //IF its anywhere
                if (rv.IsAnywhere)
                {
                    this.panelClient.Visible = false;
                    this.panelLocal.Visible = false;
                    this.panelExpress.Visible = false;
                }
                //If its not express, not anywhere and not local, client and local options are hidden
                if (rv.IsLocal == false && rv.IsAnywhere == false && rv.SerialNumber=="")
                {
                    this.panelClient.Visible = false;
                    this.panelLocal.Visible = false;
                }
            }

        }
        /// <summary>
        /// Resets every panel child to the inactive gradient, hidden ones included, and clears the
        /// stored choice.
        /// </summary>
        private void SetAllDeactive()
        {
            selectedPanel = "";
            foreach (object o in this.peldevioPanel1.Controls)
            {
                // Only PeldevioPanel children are reset; label1 is skipped by this cast.
                garvidex.utilities.Controls.PeldevioPanel bp = o as garvidex.utilities.Controls.PeldevioPanel;
                if (bp != null)
                {
                    SetActive(bp, false);
                }
            }
        }
        /// <summary>
        /// The two states differ only in BackColor2. Deactivating leaves selectedPanel alone, so
        /// callers clear it through SetAllDeactive.
        /// </summary>
        private void SetActive(garvidex.utilities.Controls.PeldevioPanel ctr, bool isActive)
        {
            if (isActive)
            {
                selectedPanel = ctr.Name;
                ctr.PanelElement.PanelFill.BackColor = System.Drawing.Color.FromArgb(231, 232, 232);
                ctr.PanelElement.PanelFill.BackColor2 = System.Drawing.Color.FromArgb(227, 159, 70);
                ctr.PanelElement.PanelFill.BackColor3 = System.Drawing.Color.FromArgb(214, 214, 214);
                ctr.PanelElement.PanelFill.BackColor4 = System.Drawing.Color.FromArgb(242, 242, 242);
            }
            else
            {
                ctr.PanelElement.PanelFill.BackColor = System.Drawing.Color.FromArgb(231, 232, 232);
                ctr.PanelElement.PanelFill.BackColor2 = System.Drawing.Color.FromArgb(229, 232, 234);
                ctr.PanelElement.PanelFill.BackColor3 = System.Drawing.Color.FromArgb(214, 214, 214);
                ctr.PanelElement.PanelFill.BackColor4 = System.Drawing.Color.FromArgb(242, 242, 242);
            }
        }

        /// <summary>
        /// When GoingBack is true this returns false at once, before any check, dialog or log. The
        /// entry must hold a bool, or the unboxing cast throws.
        /// </summary>
        public override bool Save()
        {
            if (((bool)this.InternalParamteres["GoingBack"]) == true)
            {
                return false;
            }
            if (selectedPanel == "")
            {
                MessageBox.Show("Please select system you want to install by clicking on one of the options above", "System type not selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The mapping works like this: panelAnywhere gives "ANYWHERE", panelExpress and
            // panelLocal both give "LOCAL", and panelClient gives "CLIENT".
            if (selectedPanel == "panelAnywhere")
            {
                this.InternalParamteres["SelectedSystem"] = "ANYWHERE";
            }
            if (selectedPanel == "panelClient")
            {
                // If the dialog is cancelled, Save returns false and SelectedSystem keeps its
                // earlier value.
                frmServerDetails f = new frmServerDetails(this.InternalParamteres["RegVerify"] as com.garvidex.acc.RegVerify);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.InternalParamteres["SelectedSystem"] = "CLIENT";
                }
                else
                {
                    return false;
                }
            }
            if (selectedPanel == "panelExpress" || selectedPanel == "panelLocal")
            {
                this.InternalParamteres["SelectedSystem"] = "LOCAL";
            }
            if (selectedPanel == "panelClient")
            {
                this.InternalParamteres["SelectedSystem"] = "CLIENT";
            }

            ((Log)this.InternalParamteres["Log"]).AddRecord("Selected system = " + this.InternalParamteres["SelectedSystem"].ToString());
            return true;
        }
        private void selectPanel_Click(object sender, EventArgs e)
        {
            // Clearing every panel first keeps at most one panel highlighted after each click.
            SetAllDeactive();
            if (sender.GetType() == typeof(garvidex.utilities.Controls.PeldevioPanel))
            {
                SetActive((garvidex.utilities.Controls.PeldevioPanel)sender, true);
            }
            else
            {
                // A label inside a panel forwards its click, so its parent panel is highlighted.
                // The exact type check sends a subclass of PeldevioPanel down this branch.
                SetActive((garvidex.utilities.Controls.PeldevioPanel)((Control)sender).Parent, true);
            }
        }
    }
}
