/*
 * Installs the local server once per test class through an xUnit class fixture, then checks the
 * result in the registry and the database, repeated installs against the same instance, and the
 * server details form. InstalledServer's constructor cleans the machine and runs the install
 * before any ServerTests test, and its parameter table keeps what the installer wrote. Scalar
 * reads single values using the same sa password as the token the fixture installs with.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using Installer.com.garvidex.acc;
using Installer.Common;
using Installer.Worker;
using Xunit;

namespace Installer.Tests
{
    // Installs the local server once on a machine without the RALRIREX instance.
    public class InstalledServer
    {
        /// <summary>
        /// Filled by InstallServer; the tests read the "DataBaseInstalled" flag from it.
        /// </summary>
        public readonly Hashtable InternalParamteres = new Hashtable();

        public InstalledServer()
        {
            Ui.CleanMachine();
            Install(InternalParamteres, "LocalT0ken");
        }

        /// <summary>
        /// Puts the administrator credentials into the table before installing; the first test then
        /// finds this email and password as the administrator row in Users.
        /// </summary>
        public static void Install(Hashtable InternalParamteres, string token)
        {
            InternalParamteres["Email"] = "local@example.com";
            InternalParamteres["Password"] = "local1";
            ServerInstaller installer = new ServerInstaller();
            installer.InstallServer(new RegVerify { IsLocal = true, Token = token }, new Log(), InternalParamteres);
        }

        /// <summary>
        /// Opens a fresh connection per call and returns the first column of the first row, or null
        /// when the query returns no rows.
        /// </summary>
        public static object Scalar(string sql)
        {
            using (SqlConnection conn = new SqlConnection(@"Data Source=(local)\RALRIREX;Initial Catalog=garvidex_ralrirex;User Id=sa;Password=LocalT0ken"))
            {
                conn.Open();
                return new SqlCommand(sql, conn).ExecuteScalar();
            }
        }
    }

    public class ServerTests : IClassFixture<InstalledServer>
    {
        private readonly InstalledServer server;

        public ServerTests(InstalledServer server)
        {
            this.server = server;
        }

        [Fact]
        public void FreshInstanceGetsTheDatabaseAndAnExistingOneIsUsedAsItIs()
        {
            Assert.True((bool)server.InternalParamteres["DataBaseInstalled"]);
            Assert.True(CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Microsoft SQL Server 2005 Redist\XMO"));
            Assert.Equal("True", InstalledServer.Scalar("SELECT SettingValue FROM GlobalSettings WHERE SettingName = 'SETUP_TEMPLATES' AND SettingGroup = 'SETUP'"));
            Assert.Equal("local1", InstalledServer.Scalar("SELECT Password FROM Users WHERE Email = 'local@example.com' AND IsAdministrator = 1"));

            // A second install with the same token must leave DataBaseInstalled unset and keep the
            // single user, showing that the existing database is reused as it is.
            Hashtable second = new Hashtable();
            InstalledServer.Install(second, "LocalT0ken");
            Assert.Null(second["DataBaseInstalled"]);
            Assert.Equal(1, InstalledServer.Scalar("SELECT COUNT(*) FROM Users"));

            // Assert.Throws matches the exact type Exception, so a subclass thrown for the other
            // token would fail the test.
            Exception ex = Assert.Throws<Exception>(() => InstalledServer.Install(new Hashtable(), "ExpressT0ken"));
            Assert.Contains("already has Garvidex database instance installed", ex.Message);
        }

        [Fact]
        public void ServerDetailsConnectOnlyToAReachableGarvidexServer()
        {
            using (frmServerDetails form = new frmServerDetails(new RegVerify { Token = "LocalT0ken" }))
            {
                form.Show();
                TextBox server = Ui.Find<TextBox>(form, "txtServer");
                Button ok = Ui.Find<Button>(form, "btnOK");
                server.Text = @"localhost\NOSUCH";
                // Ui.Dialogs closes the modal error, and a DialogResult still at None shows the
                // form stayed open; the instance installed by the fixture is then reachable under
                // the machine name.
                Assert.Equal(new[] { "Cannot connect to server" }, Ui.Dialogs(ok.PerformClick));
                Assert.Equal(DialogResult.None, form.DialogResult);
                server.Text = Environment.MachineName + @"\RALRIREX";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
