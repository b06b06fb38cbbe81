/*
 * Wizard page descriptor for the install step. It sorts with SortOrder 3, is never skipped, shows
 * no question and ignores the connection string passed to Init. Its ctrInstall is created on first
 * access and then reused, so a run in progress survives moving between pages.
 */
using System.Collections;

namespace Installer.Screens
{
    class Install : garvidex.utilities.Wizard.IWizardScreen
    {
        ctrInstall _control;

        public int SortOrder
        {
            get { return 3; }
        }

        public string Title
        {
            get { return "Install"; }
        }

        public string UniqueName
        {
            get { return "INSTALL"; }
        }

        public garvidex.utilities.Wizard.WizardBaseControl control
        {
            get
            {
                if (_control == null)
                    _control = new ctrInstall();

                return _control;
            }
        }

        public void Init(string ConnectionString)
        {
        }

        public bool Skip(Hashtable InternalParamteres)
        {
            return false;
        }

        public string Question
        {
            get { return ""; }
        }
    }
}
