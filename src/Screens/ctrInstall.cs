/*
 * Install page that runs the install steps on a background thread while a 200 ms WinForms timer
 * copies progress to the screen. InitExec builds the step list and starts both the worker and the
 * timer. The worker reports through the volatile _Action and _Error fields and each step's
 * Installed flag, and the timer reads them back into the controls. Cancel sets _Cancel, which the
 * step installers poll and RunSteps checks after each step. Save lets the wizard go forward only
 * once every step is installed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using garvidex.utilities.Wizard;
using Installer.com.garvidex.acc;
using Installer.Worker;

namespace Installer.Screens
{
    public class ctrInstall : WizardBaseControl
    {
        /// <summary>
        /// Read by the timer on the UI thread while the worker sets Installed. It is rebuilt only
        /// in InitExec, and only when no worker is alive.
        /// </summary>
        internal readonly List<Steps> InstallSteps = new List<Steps>();
        private readonly ListView lstSteps = new ListView();
        private readonly PictureBox picSpinner = new PictureBox();
        private readonly Label lblAction = new Label();
        private readonly System.Windows.Forms.Timer tmrRefresh = new System.Windows.Forms.Timer();
        private readonly ImageSpinner _Spinner;
        private Thread _Worker;
        /// <summary>
        /// These three fields are written by the worker or the Cancel button and read on other
        /// threads. Volatile makes each read see the latest write without a lock.
        /// </summary>
        private volatile bool _Cancel;
        private volatile string _Action = "";
        private volatile string _Error;

        public ctrInstall()
        {
            lstSteps.View = View.Details;
            lstSteps.Columns.Add("Step", 400);
            lstSteps.Columns.Add("Status", 150);
            lstSteps.SetBounds(40, 20, 600, 160);
            picSpinner.SetBounds(40, 200, 48, 48);
            lblAction.SetBounds(100, 214, 540, 24);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(40, 270, 90, 28);
            btnCancel.Click += delegate { _Cancel = true; };
            Controls.AddRange(new Control[] { lstSteps, picSpinner, lblAction, btnCancel });
            _Spinner = new ImageSpinner(picSpinner);
            tmrRefresh.Interval = 200;
            tmrRefresh.Tick += tmrRefresh_Tick;
        }

        public override void InitExec()
        {
            // Showing the page again during a run keeps that run instead of starting a second
            // worker over the same list.
            if (_Worker != null && _Worker.IsAlive)
            {
                return;
            }
            InstallSteps.Clear();
            InstallSteps.Add(new Steps("JSHARP", "Microsoft J# runtime"));
            // SelectedSystem comes from an earlier page. Any other value, or none, leaves out the
            // SERVER step.
            if ((string)InternalParamteres["SelectedSystem"] == "LOCAL")
            {
                InstallSteps.Add(new Steps("SERVER", "SQL Server and Garvidex database"));
            }
            InstallSteps.Add(new Steps("FILES", "Garvidex files"));
            _Cancel = false;
            _Error = null;
            _Spinner.Start();
            _Worker = new Thread(RunSteps);
            // A background thread does not keep the process alive after the wizard closes.
            _Worker.IsBackground = true;
            _Worker.Start();
            tmrRefresh.Start();
            // One immediate tick fills the list without waiting the first 200 ms.
            tmrRefresh_Tick(null, null);
        }

        public override bool Save()
        {
            // frmWizard sets GoingBack before every Save. Back ignores the result, so going back
            // is never blocked and the worker keeps running.
            if ((bool)InternalParamteres["GoingBack"])
            {
                return false;
            }
            // A canceled or failed run leaves a step not Installed. Next stays blocked until the
            // page is shown again and a new run completes.
            if (InstallSteps.Exists(s => !s.Installed))
            {
                MessageBox.Show("Please wait until every step is installed", "Installation not finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void RunSteps()
        {
            Log log = (Log)InternalParamteres["Log"];
            try
            {
                foreach (Steps step in InstallSteps)
                {
                    log.AddRecord("Install step " + step.StepDescription);
                    if (step.StepType == "JSHARP")
                    {
                        jSharpInstaller jsharp = new jSharpInstaller();
                        jsharp.OnProgress += Worker_OnProgress;
                        jsharp.OnCancelCheck += Worker_OnCancelCheck;
                        jsharp.InstallJsharp(log);
                    }
                    else if (step.StepType == "SERVER")
                    {
                        ServerInstaller server = new ServerInstaller();
                        server.OnProgress += Worker_OnProgress;
                        server.OnCancelCheck += Worker_OnCancelCheck;
                        // The RegVerify stored by the login page is passed along with the whole
                        // parameter table; "as" gives null if it is absent.
                        server.InstallServer(InternalParamteres["RegVerify"] as RegVerify, log, InternalParamteres);
                    }
                    else
                    {
                        PackageDownload package = new PackageDownload();
                        package.OnProgress += Worker_OnProgress;
                        package.OnCheckCancel += Worker_OnCancelCheck;
                        package.DownloadPackage(log);
                    }
                    // Cancel is checked only after an installer returns, so the step that was
                    // running when Cancel was pressed is not marked Installed, even if it
                    // finished.
                    if (_Cancel)
                    {
                        _Action = "Installation canceled";
                        return;
                    }
                    step.Installed = true;
                }
                _Action = "Installation finished, click Next";
            }
            catch (Exception ex)
            {
                log.AddRecord("ERROR: install failed " + ex);
                _Action = "Installation failed";
                _Error = ex.Message;
            }
            finally
            {
                // The finally block runs on completion, cancel and failure alike, because both the
                // return and the catch pass through it.
                _Spinner.Stop();
            }
        }

        private void Worker_OnProgress(int Percentage, string Action)
        {
            // A negative percentage, such as the -1 from Downloader, means the size is unknown, so
            // only the text is shown. Otherwise 42 with "Downloading files" gives "Downloading
            // files 42%".
            _Action = Percentage < 0 ? Action : Action + " " + Percentage + "%";
            if (Percentage >= 0)
            {
                _Spinner.percentage = Percentage;
            }
        }

        private bool Worker_OnCancelCheck()
        {
            return _Cancel;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            lblAction.Text = _Action;
            lstSteps.BeginUpdate();
            // The list is rebuilt from InstallSteps on every tick instead of being updated in
            // place, and BeginUpdate/EndUpdate hold repainting until the rebuild ends.
            lstSteps.Items.Clear();
            foreach (Steps step in InstallSteps)
            {
                lstSteps.Items.Add(step.StepDescription).SubItems.Add(step.Installed ? "Installed" : "");
            }
            lstSteps.EndUpdate();
            // The first tick after the worker ends is the last one: the timer stops, and any error
            // is shown exactly once.
            if (!_Worker.IsAlive)
            {
                tmrRefresh.Stop();
                if (_Error != null)
                {
                    MessageBox.Show(_Error, "Installation failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
