/*
 * Animates a PictureBox on a background thread by cycling through twelve spinner images from a
 * resource set and drawing the current percentage onto each frame. Start launches the loop thread,
 * Stop aborts it, and SetTiny switches which set of resource names is looked up. The percentage
 * property is read by the loop on every frame, so a caller can update it from any thread while the
 * animation runs.
 */
using System.Threading;
using System.Windows.Forms;

namespace Installer
{

    public class ImageSpinner
    {
        private PictureBox pictureBox;
        private int _percentage;
        private Thread longTaskThread;
        private int spinIndex;

        /// <summary>
        /// Inserted between the fixed prefix and the frame index when building resource names;
        /// empty selects the normal frame set and SetTiny switches to the other.
        /// </summary>
        private string tiny = "";

        public ImageSpinner(PictureBox pictureBox)
        {
            this.pictureBox = pictureBox;
        }

        public int percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                _percentage = value;
            }
        }

        public void Start()
        {
            longTaskThread = new Thread(spinMe);
            longTaskThread.Start();
        }

        public void Stop()
        {
            if (longTaskThread != null)
            {
                longTaskThread.Abort();
                longTaskThread = null;
            }
        }

        public void SetTiny()
        {
            tiny = "tiny_";
        }

        /// <summary>
        /// Each pass loads one frame, draws the percentage on it, hands it to the PictureBox,
        /// advances the index and sleeps 150 ms, so the animation runs at roughly six to seven
        /// frames per second.
        /// </summary>
        private void spinMe()
        {
            while (longTaskThread.ThreadState != ThreadState.Aborted)
            {
                System.Drawing.Image i;
                // For example, after SetTiny with spinIndex at 3, the resource name looked up is
                // "spinner_tiny_3".
                i = (System.Drawing.Image)(Spinner.SpinnerResource.ResourceManager.GetObject("spinner_" + tiny + spinIndex.ToString()));

                using (var graphic = System.Drawing.Graphics.FromImage(i))
                using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 6))
                using (var brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
                {
                    // draw stuff
                    graphic.DrawString(_percentage + "%", font, brush, 17, 20);
                }

                if (pictureBox.IsDisposed) //This handles the situation when form is closed before this happens
                    return;

                // This loop runs on its own thread, so the image is assigned through BeginInvoke,
                // which queues the assignment on the UI thread without waiting for it.
                if (pictureBox.InvokeRequired)
                    pictureBox.BeginInvoke((MethodInvoker)delegate { pictureBox.Image = i; });
                else
                    pictureBox.Image = i;


                spinIndex++;
                // Wraps after index 11, so frames 0 through 11 are used: 11 becomes 12 and is
                // reset to 0.
                if (spinIndex > 11)
                {
                    spinIndex = 0;
                }

                Thread.Sleep(150);
            }
        }

    }

}
