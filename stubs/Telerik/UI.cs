// Stand-in for Telerik UI for WinForms, with only the members this project calls.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    // Shows Text without markup tags.
    public class RadLabel : RadControl
    {
        private ContentAlignment align = ContentAlignment.TopLeft;
        public RadLabel() { AutoSize = true; }
        public ContentAlignment TextAlignment { get { return align; } set { align = value; Invalidate(); } }
        /// <summary>
        /// Telerik's RadLabel renders these HTML-like tags as formatting such as bold or colour;
        /// this stub only removes them, so text size and look can differ.
        /// </summary>
        private string Shown => Regex.Replace(Text, "<[^>]*>", "");

        public override Size GetPreferredSize(Size proposedSize)
        {
            return TextRenderer.MeasureText(Shown, Font) + Padding.Size;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoSize && Parent != null) Parent.PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int a = (int)align, h = (a | a >> 4 | a >> 8) & 7;
            TextFormatFlags f = (TextFormatFlags)(h >> 1 | (a < 16 ? 0 : a < 256 ? 4 : 8)) | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(e.Graphics, Shown, Font, RadElement.Deflate(ClientRectangle, Padding), ForeColor, f);
        }
    }

    public class RadPanelElement : RadElement
    {
        public RadPanelElement() { Children.Add(PanelFill = new FillPrimitive()); }
        public FillPrimitive PanelFill { get; private set; }
        public string Text { get; set; }
    }

    public class RadPanel : RadControl
    {
        public RadPanelElement PanelElement { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            parent.Children.Add(PanelElement = new RadPanelElement());
        }
    }

    // The smallest visible item (for BubbleBar): its Text in a box.
    public class RadButtonElement : RadElement
    {
        public string Text { get; set; }

        public override Size GetPreferredSize(Size available)
        {
            return TextRenderer.MeasureText(Text, Control.DefaultFont) + new Size(16, 12);
        }

        /// <summary>
        /// Drawn as a fixed white box with a steel-blue border, without any Telerik theme.
        /// </summary>
        protected override void PaintElement(Graphics g)
        {
            var r = new Rectangle(0, 0, Bounds.Width - 1, Bounds.Height - 1);
            g.FillRectangle(Brushes.White, r);
            g.DrawRectangle(Pens.SteelBlue, r);
            using (var b = new SolidBrush(ForeColor))
                g.DrawString(Text, Control.DefaultFont, b, r, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
        }
    }
}
