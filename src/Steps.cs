/*
 * Holds one installation step: a type string, a description, and an installed flag that starts
 * false until a caller sets it.
 */
namespace Installer
{
    public class Steps
    {

        /// <summary>
        /// Both strings default to empty rather than null, but the constructor overwrites them with
        /// whatever is passed, including null.
        /// </summary>
        private string _StepType = "";

        public string StepType
        {
            get
            {
                return _StepType;
            }
            set
            {
                _StepType = value;
            }
        }
        private string _StepDescription = "";

        public string StepDescription
        {
            get
            {
                return _StepDescription;
            }
            set
            {
                _StepDescription = value;
            }
        }

        private bool _Installed = false;

        public bool Installed
        {
            get
            {
                return _Installed;
            }
            set
            {
                _Installed = value;
            }
        }

        public Steps(string steptype, string stepdescription)
        {
            StepType = steptype;
            StepDescription = stepdescription;
        }
    }
}
