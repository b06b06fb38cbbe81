/*
 * Page contract for frmWizard, which sorts pages by SortOrder, calls Init once with an empty
 * string, asks Skip while navigating and hosts control.
 */
using System.Collections;

namespace garvidex.utilities.Wizard
{
    public interface IWizardScreen
    {
        int SortOrder { get; }

        string Title { get; }

        string UniqueName { get; }

        WizardBaseControl control { get; }

        void Init(string ConnectionString);

        bool Skip(Hashtable InternalParamteres);

        string Question { get; }
    }
}
