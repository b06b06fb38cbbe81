/*
 * Login page that checks the account through the SOAP account service before the wizard may
 * continue. Save rejects empty fields and calls VerifyAccount at the AccountServiceURL app
 * setting. On success it stores the trimmed e-mail, the untrimmed password and the returned
 * RegVerify in InternalParamteres for later pages. Any exception from the call keeps the wizard on
 * this page.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using garvidex.utilities.Wizard;
using Installer.com.garvidex.acc;

namespace Installer.Screens
{
    public class ctrLogin : WizardBaseControl
    {
        private readonly TextBox txtEmail = new TextBox();
        private readonly TextBox txtPassword = new TextBox();

        public ctrLogin()
        {
            Label lblInfo = new Label();
            lblInfo.Text = "Sign in with the e-mail and password of your Garvidex account.";
            lblInfo.SetBounds(40, 20, 600, 30);
            Label lblEmail = new Label();
            lblEmail.Text = "E-mail";
            lblEmail.SetBounds(40, 64, 100, 24);
            txtEmail.Name = "txtEmail";
            txtEmail.SetBounds(150, 60, 300, 24);
            Label lblPassword = new Label();
            lblPassword.Text = "Password";
            lblPassword.SetBounds(40, 104, 100, 24);
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.SetBounds(150, 100, 300, 24);
            Controls.AddRange(new Control[] { lblInfo, lblEmail, txtEmail, lblPassword, txtPassword });
        }

        public override bool Save()
        {
            // The e-mail is trimmed but the password is used exactly as typed, so a password of
            // only spaces passes this check.
            if (txtEmail.Text.Trim() == "" || txtPassword.Text == "")
            {
                MessageBox.Show("Please enter the e-mail and the password of your account", "Login details missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Log log = (Log)InternalParamteres["Log"];
            RegVerify regVerify;
            try
            {
                Verify ws = new Verify();
                ws.Url = ConfigurationManager.AppSettings["AccountServiceURL"];
                // Only an exception counts as failure. Whatever VerifyAccount returns, null
                // included, is stored, and Save returns true.
                regVerify = ws.VerifyAccount(txtEmail.Text.Trim(), txtPassword.Text);
            }
            catch (Exception ex)
            {
                log.AddRecord("Login failed for " + txtEmail.Text.Trim() + " - " + ex.Message);
                MessageBox.Show("Your account could not be verified. " + ex.Message, "Login failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            InternalParamteres["Email"] = txtEmail.Text.Trim();
            InternalParamteres["Password"] = txtPassword.Text;
            InternalParamteres["RegVerify"] = regVerify;
            log.AddRecord("Login verified for " + txtEmail.Text.Trim());
            return true;
        }
    }
}
