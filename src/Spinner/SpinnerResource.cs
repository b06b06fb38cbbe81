using System.Resources;

namespace Installer.Spinner
{
    /// <summary>
    /// Resource class of SpinnerResource.resx: the spinner's frames, spinner_0 to spinner_11 and spinner_tiny_0 to spinner_tiny_11.
    /// </summary>
    internal class SpinnerResource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Installer.Spinner.SpinnerResource", typeof(SpinnerResource).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
