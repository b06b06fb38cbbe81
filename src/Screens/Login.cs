/*
 * Describes the login step to the wizard host: its fixed sort order, title and unique key, and a
 * ctrLogin control that is created on first request. The screen is never skipped, and Init does
 * nothing.
 */
using System.Collections;
using System.Windows.Forms;
using garvidex.utilities.Wizard;
using Telerik.WinControls.UI;
using garvidex.utilities;
using Telerik.WinControls;
using Installer.com.garvidex.webservice;
using System.Security.Cryptography;
using Installer.com.garvidex.acc;

namespace Installer.Screens
{
    public class Login : IWizardScreen
    {
        private ctrLogin _control;

        #region IWizardScreen Members

        public int SortOrder
        {
            get { return 1; }
        }

        public string Title
        {
            get { return "Login"; }
        }

        public string UniqueName
        {
            get { return "LOGIN"; }
        }

        public WizardBaseControl control
        {
            get
            {
                // The control is created on first access only, so the host gets the same instance,
                // along with any input already entered, every time it asks.
                if (_control == null)
                {
                    _control = new ctrLogin();
                }
                return _control;
            }
        }

        public void Init(string ConnectionString)
        {
        }


        /// <summary>
        /// Always returns false, so the screen is shown whatever parameters have been collected so
        /// far.
        /// </summary>
        public bool Skip(Hashtable InternalParamteres)
        {
            return false;
        }

        public string Question
        {
            get { return ""; }
        }

        #endregion
    }

}
