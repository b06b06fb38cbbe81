/*
 * Modal dialog that asks for the SQL Server instance of the machine already running the
 * application. It accepts the value only after a test connection succeeds. The test logs in as sa
 * with the Token of the RegVerify given to the constructor, so that object must already be filled
 * in by the account check. On success DialogResult becomes OK, which closes the dialog; Cancel
 * closes it with DialogResult.Cancel.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Installer.com.garvidex.acc;

namespace Installer.Common
{
    public class frmServerDetails : Form
    {
        private readonly RegVerify _RegVerify;
        private readonly TextBox txtServer = new TextBox();

        public frmServerDetails(RegVerify regVerify)
        {
            _RegVerify = regVerify;
            Text = "Garvidex server";
            ClientSize = new System.Drawing.Size(460, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Label lblServer = new Label();
            lblServer.Text = "SQL Server instance of the PC where Garvidex is installed (COMPUTER\\RALRIREX)";
            lblServer.SetBounds(10, 10, 440, 34);
            txtServer.Name = "txtServer";
            txtServer.SetBounds(10, 50, 440, 24);
            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(290, 90, 75, 28);
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(375, 90, 75, 28);
            Controls.AddRange(new Control[] { lblServer, txtServer, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtServer.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Garvidex server, for example COMPUTER\\RALRIREX", "Server not entered", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // The trimmed text is the data source, and builder.DataSource is also what the failure
            // message names.
            builder.DataSource = txtServer.Text.Trim();
            builder.InitialCatalog = "garvidex_ralrirex";
            builder.UserID = "sa";
            builder.Password = _RegVerify.Token;
            // Ten seconds, instead of the 15-second default, limits how long a wrong server name
            // blocks the dialog.
            builder.ConnectTimeout = 10;
            try
            {
                using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
                {
                    // The connection is opened only to prove that the server, database and
                    // password work, and it is disposed straight away.
                    conn.Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not connect to the Garvidex database on " + builder.DataSource + ". " + ex.Message, "Cannot connect to server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here without setting DialogResult keeps the dialog open for another
                // try, as the empty-text check above does.
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
