using Telerik.WinControls.UI;

namespace garvidex.utilities.Controls
{
    // The gradient panel of the installer screens; the designer sets its colours.
    public class PeldevioPanel : RadPanel
    {
    }
}
