/*
 * Helpers the tests share to find controls by name, raise clicks, sign in, catch and close modal
 * dialogs, and reset the machine before an install. The tests change the registry, a SQL Server
 * instance, the working directory and the set of open forms, so the assembly attribute runs them
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using garvidex.utilities.Wizard;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Installer.Tests
{
    static class Ui
    {
        // Runs the action, then waits until the condition holds or a dialog opens; every dialog opened meanwhile
        // is closed, and their captions are returned.
        public static List<string> Dialogs(Action action, Func<bool> until = null)
        {
            List<string> captions = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                // A Windows Forms timer ticks on the UI thread, so it fires inside a modal
                // dialog's own message loop as well as during the DoEvents loop below.
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // The forms are copied to a list first, because closing a form removes it from
                    // Application.OpenForms while that collection is being enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
                DateTime end = DateTime.Now.AddSeconds(90);
                // Without an until condition, nothing is waited for after the action returns;
                // otherwise the wait ends when the condition holds, a dialog is caught, or 90
                // seconds pass.
                while (until != null && !until() && captions.Count == 0 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            return captions;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children and takes the first match; no match throws an index
            // error, and a control of the wrong type throws an invalid cast.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Control control)
        {
            // Calls the protected OnClick by reflection so Click handlers run on labels and
            // panels, which have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void SignIn(frmWizard wizard, string email, string password)
        {
            // The fields are found by control name, so the wizard must currently host txtEmail and
            // txtPassword.
            Find<TextBox>(wizard, "txtEmail").Text = email;
            Find<TextBox>(wizard, "txtPassword").Text = password;
            wizard.Next();
        }

        // A machine without J#, XMO and the RALRIREX instance, and an empty folder to install into.
        public static string CleanMachine()
        {
            foreach (string key in new[] { @"SOFTWARE\Microsoft\Visual JSharp Setup", @"Software\Microsoft\NET Framework Setup", @"SOFTWARE\Microsoft\Microsoft SQL Server 2005 Redist", @"SOFTWARE\Microsoft\Microsoft SQL Server\RALRIREX" })
            {
                // Passing false means a key that is already absent raises no error.
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
            // Drops pooled connections before the instance folder is deleted, so that none opened
            // to the old instance is reused later.
            SqlConnection.ClearAllPools();
            string instance = Path.Combine(Path.GetTempPath(), "garvidex-sqlserver", "RALRIREX");
            if (Directory.Exists(instance))
            {
                Directory.Delete(instance, true);
            }
            // Each call gets a new folder named with a 32-digit Guid and makes it the working
            // directory, so relative paths resolve there.
            string folder = Path.Combine(Path.GetTempPath(), "garvidex-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            return folder;
        }
    }
}
