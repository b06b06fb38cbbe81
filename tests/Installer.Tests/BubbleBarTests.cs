/*
 * Builds a BubbleBar with three button items in a shown 400 by 80 form and moves the mouse over
 * the middle item through the protected OnMouseMove. It then checks that only that item is scaled
 * to 1.5, that the items still abut after scaling, and that their scaled bottom edges line up.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using garvidex.utilities.Controls;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace Installer.Tests
{
    public class BubbleBarTests
    {
        [Fact]
        public void ItemUnderTheMouseIsEnlargedInABottomAlignedRow()
        {
            BubbleBar bar = new BubbleBar();
            bar.Dock = DockStyle.Fill;
            bar.Caption.Text = "Tools";
            foreach (string name in new[] { "Home", "Mail", "Music" })
            {
                bar.Items.Add(new RadButtonElement { Text = name });
            }
            using (Form form = new Form())
            {
                form.ClientSize = new Size(400, 80);
                form.Controls.Add(bar);
                form.Show();

                RadElement mail = bar.Items[1];
                Point at = new Point(mail.Bounds.X + 2, mail.Bounds.Y + 2);
                // Bounds are relative to the parent, so every ancestor's location, the root's
                // included, is added. RadControl.OnMouseMove subtracts the root's location, and
                // each RadElement subtracts its child's, so the point reaches mail as (2, 2).
                for (RadElement parent = mail.Parent; parent != null; parent = parent.Parent)
                {
                    at.Offset(parent.Bounds.Location);
                }
                // OnMouseMove is protected, so reflection calls it instead of real mouse input.
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0) });

                Assert.Equal(new[] { 1f, 1.5f, 1f }, bar.Items.Select(i => i.ScaleTransform.Width));
                for (int i = 1; i < 3; i++)
                {
                    RadElement left = bar.Items[i - 1];
                    // Each item must start exactly at the previous item's scaled right edge.
                    Assert.Equal(left.Bounds.X + (int)(left.Bounds.Width * left.ScaleTransform.Width), bar.Items[i].Bounds.X);
                }
                // Distinct leaves a single value only when every item's scaled bottom edge is
                // equal, i.e. the row is bottom-aligned.
                Assert.Single(bar.Items.Select(i => i.Bounds.Y + (int)(i.Bounds.Height * i.ScaleTransform.Height)).Distinct());
            }
        }
    }
}
