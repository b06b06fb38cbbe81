/*
 * Main wizard window that steps through IWizardScreen pages in SortOrder and hosts one page
 * control at a time in pnlScreen. All pages share one Hashtable, which ShowScreen hands to each
 * control before calling its InitExec. Next moves forward only if Save returns true, and it closes
 * the form with OK after the last page. Back always calls Save, then moves back. GoingBack is
 * written before each Save so the page knows the direction.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace garvidex.utilities.Wizard
{
    public class frmWizard : Form
    {
        private readonly List<IWizardScreen> _Screens;
        private readonly Hashtable _InternalParamteres;
        private int _Current = -1;
        private readonly Label lblTitle = new Label();
        private readonly Label lblQuestion = new Label();
        private readonly Panel pnlScreen = new Panel();
        private readonly Button btnBack = new Button();
        private readonly Button btnNext = new Button();

        public frmWizard(IEnumerable<IWizardScreen> screens, Hashtable InternalParamteres)
        {
            // OrderBy is stable, so pages with equal SortOrder keep the order in which they were
            // passed.
            _Screens = screens.OrderBy(s => s.SortOrder).ToList();
            _InternalParamteres = InternalParamteres;

            Text = "Garvidex Installer";
            ClientSize = new Size(1020, 860);
            StartPosition = FormStartPosition.CenterScreen;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 40;
            lblTitle.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
            lblQuestion.Dock = DockStyle.Top;
            pnlScreen.Dock = DockStyle.Fill;
            pnlScreen.AutoScroll = true;
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 40;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            btnNext.Text = "Next >";
            btnNext.Click += delegate { Next(); };
            btnBack.Text = "< Back";
            btnBack.Click += delegate { Back(); };
            pnlButtons.Controls.AddRange(new Control[] { btnNext, btnBack });
            // Docking is laid out from the end of Controls, so the title, question and buttons
            // take their edges first and the Fill panel, added first, gets the remaining space.
            Controls.AddRange(new Control[] { pnlScreen, lblQuestion, lblTitle, pnlButtons });
            AcceptButton = btnNext;

            foreach (IWizardScreen screen in _Screens)
            {
                screen.Init("");
            }
            // Starting at -1 with step 1 makes the search begin at index 0 and show the first page
            // whose Skip is false.
            ShowScreen(FindScreen(-1, 1));
        }

        public Hashtable InternalParamteres
        {
            get { return _InternalParamteres; }
        }

        public IWizardScreen CurrentScreen
        {
            get { return _Screens[_Current]; }
        }

        public void Next()
        {
            _InternalParamteres["GoingBack"] = false;
            if (!CurrentScreen.control.Save())
            {
                return;
            }
            int next = FindScreen(_Current, 1);
            if (next < 0)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            ShowScreen(next);
        }

        public void Back()
        {
            _InternalParamteres["GoingBack"] = true;
            // Save's result is ignored here, so a page cannot block going back.
            CurrentScreen.control.Save();
            int previous = FindScreen(_Current, -1);
            if (previous >= 0)
            {
                ShowScreen(previous);
            }
        }

        private int FindScreen(int from, int step)
        {
            // The search walks from the index after or before from and stops at either end. With 3
            // pages, from 1 and step 1, only index 2 is tried, and -1 comes back if it is skipped.
            for (int i = from + step; i >= 0 && i < _Screens.Count; i += step)
            {
                if (!_Screens[i].Skip(_InternalParamteres))
                {
                    return i;
                }
            }
            return -1;
        }

        private void ShowScreen(int index)
        {
            _Current = index;
            IWizardScreen screen = _Screens[index];
            lblTitle.Text = screen.Title;
            lblQuestion.Text = screen.Question;
            lblQuestion.Visible = screen.Question != "";
            // Back is disabled only on index 0, even if every earlier page would be skipped.
            btnBack.Enabled = index > 0;
            WizardBaseControl control = screen.control;
            control.InternalParamteres = _InternalParamteres;
            control.Dock = DockStyle.Fill;
            // Clear removes the previous control without disposing it, so each page's control
            // keeps its state for later visits.
            pnlScreen.Controls.Clear();
            pnlScreen.Controls.Add(control);
            control.InitExec();
        }
    }
}
