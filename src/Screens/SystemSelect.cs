/*
 * Provides the wizard screen, ordered second, where the user chooses a system type. It is skipped
 * when a RegVerify result in the shared parameter table reports Anywhere, in which case the
 * selection is filled in automatically.
 */
using System;
using System.Collections;
using Installer.com.garvidex.acc;

namespace Installer.Screens
{
    class SystemSelect : garvidex.utilities.Wizard.IWizardScreen
    {
        /// <summary>
        /// Built on first access to control and reused after that, so the same instance keeps its
        /// state across visits.
        /// </summary>
        ctrSystem _control;

        public int SortOrder
        {
            get { return 2; }
        }

        public string Title
        {
            get { return "Select System Type"; }
        }

        public string UniqueName
        {
            get { return "SYSTEMTYPE"; }
        }

        public garvidex.utilities.Wizard.WizardBaseControl control
        {
            get
            {
                if (_control == null)
                    _control = new ctrSystem();

                return _control;
            }
        }

        public void Init(string ConnectionString)
        {
        }

        /// <summary>
        /// Returns true to skip the screen. It skips only when a RegVerify entry exists and its
        /// IsAnywhere is true; with no entry the screen is shown.
        /// </summary>
        public bool Skip(Hashtable InternalParamteres)
        {
            if (InternalParamteres["RegVerify"] != null)
            {
                RegVerify Reg = InternalParamteres["RegVerify"] as RegVerify;
                if (Reg.IsAnywhere == true)
                {
                    // Records the choice the screen would otherwise collect, so later steps still
                    // find SelectedSystem set.
                    InternalParamteres["SelectedSystem"] = "ANYWHERE";
                    ((Log)InternalParamteres["Log"]).AddRecord("Select system screen skipped - Garvidex Anywhere");
                    return true;
                }
            }

            return false;
        }

        public string Question
        {
            get { return ""; }
        }
    }
}
