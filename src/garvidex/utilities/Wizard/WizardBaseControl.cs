/*
 * frmWizard sets InternalParamteres to its shared table before InitExec; a false Save blocks Next
 * but not Back.
 */
using System.Collections;
using System.Windows.Forms;

namespace garvidex.utilities.Wizard
{
    public class WizardBaseControl : UserControl
    {
        public Hashtable InternalParamteres = new Hashtable();

        public virtual void InitExec()
        {
        }

        public virtual bool Save()
        {
            return true;
        }
    }
}
