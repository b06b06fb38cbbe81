/*
 * Entry point that runs the wizard with the Login, SystemSelect and Install screens, which
 * frmWizard orders by SortOrder. It seeds the shared parameter table with the Log under the key
 * "Log", which screens read back by casting.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using garvidex.utilities.Wizard;
using Installer.Screens;

namespace Installer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateWizard(new Log()));
        }

        internal static frmWizard CreateWizard(Log log)
        {
            Hashtable InternalParamteres = new Hashtable();
            InternalParamteres["Log"] = log;
            return new frmWizard(new IWizardScreen[] { new Login(), new SystemSelect(), new Install() }, InternalParamteres);
        }
    }
}
