// Stand-in for Telerik UI for WinForms, with only the members this project calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    /// <summary>
    /// Telerik's RadAutoSizeMode also has an Auto member; this stub has only the two values the
    /// project uses.
    /// </summary>
    public enum RadAutoSizeMode { FitToAvailableSize, WrapAroundChildren }

    public class RadEditItemsActionAttribute : Attribute { }

    public class RadItemOwnerCollection : Collection<RadElement>
    {
        private readonly RadElement owner;
        public RadItemOwnerCollection(RadElement owner) { this.owner = owner; }
        protected override void InsertItem(int i, RadElement item)
        {
            item.Parent = owner;
            base.InsertItem(i, item);
            owner.PerformLayout();
        }
    }

    public class RadElement
    {
        internal RadControl control;
        public RadElement() { Children = new RadItemOwnerCollection(this); ScaleTransform = new SizeF(1, 1); ForeColor = Color.Black; }
        public RadElement Parent { get; internal set; }
        public RadItemOwnerCollection Children { get; private set; }
        public RadElement GetChildAt(int i) => Children[i];
        public Rectangle Bounds { get; set; }
        public Size AvailableSize { get; private set; }
        public SizeF ScaleTransform { get; set; }
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public Color ForeColor { get; set; }
        public Padding Padding { get; set; }
        internal RadControl Owner => Parent != null ? Parent.Owner : control;

        public void PerformLayout() => Owner?.PerformLayout();
        public void Invalidate() => Owner?.Invalidate(true);

        public virtual Size GetPreferredSize(Size available)
        {
            if (AutoSizeMode != RadAutoSizeMode.WrapAroundChildren) return available;
            Rectangle u = Rectangle.Empty;
            foreach (RadElement c in Children) u = Rectangle.Union(u, new Rectangle(Point.Empty, c.GetPreferredSize(available)));
            return u.Size + Padding.Size;
        }

        // r: parent coordinates. Children get this area less Padding (a FillPrimitive all of it);
        // the root's Padding, like the control's, places child controls, not elements.
        internal void Arrange(Rectangle r)
        {
            AvailableSize = r.Size;
            LayoutPanel lp = this as LayoutPanel;
            if (lp != null)
            {
                lp.PerformLayoutCore(this);
                Bounds = new Rectangle(r.Location, lp.GetPreferredSizeCore(r.Size));
                return;
            }
            Rectangle all = new Rectangle(Point.Empty, r.Size), inner = Deflate(all, control != null ? Padding.Empty : Padding);
            foreach (RadElement c in Children) c.Arrange(c is FillPrimitive ? all : inner);
            Bounds = AutoSizeMode == RadAutoSizeMode.WrapAroundChildren ? new Rectangle(r.Location, GetPreferredSize(inner.Size)) : r;
        }

        internal static Rectangle Deflate(Rectangle r, Padding p)
        {
            return new Rectangle(r.X + p.Left, r.Y + p.Top, r.Width - p.Horizontal, r.Height - p.Vertical);
        }

        internal void PaintTree(Graphics g)
        {
            GraphicsState s = g.Save();
            g.TranslateTransform(Bounds.X, Bounds.Y);
            g.ScaleTransform(ScaleTransform.Width, ScaleTransform.Height);
            PaintElement(g);
            foreach (RadElement c in Children) c.PaintTree(g);
            g.Restore(s);
        }

        // Paints at (0, 0, Bounds.Size); Bounds.Location and ScaleTransform are applied.
        protected virtual void PaintElement(Graphics g) { }

        // location: this element's coordinates; (-1, -1) when the mouse leaves the control.
        protected internal virtual void OnMouseMove(Point location)
        {
            foreach (RadElement c in Children) c.OnMouseMove(location - (Size)c.Bounds.Location);
        }
    }

    public class RadControl : ScrollableControl, ISupportInitialize
    {
        public RadControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            RootElement = new RadElement { control = this };
            CreateChildItems(RootElement);
        }

        public RadElement RootElement { get; private set; }
        protected virtual void CreateChildItems(RadElement parent) { }
        public RadElement GetChildAt(int i) => RootElement.GetChildAt(i);
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas Telerik's RadControl uses them to
        /// defer layout until initialisation ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        // The root takes the client area less child controls docked Left (e.g. a caption).
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle r = ClientRectangle;
            foreach (Control c in Controls) if (c.Dock == DockStyle.Left) { r.X += c.Width; r.Width -= c.Width; }
            RootElement.Arrange(r);
            Invalidate();
        }

        // Painted with the background, so transparent child controls show the elements.
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            RootElement.PaintTree(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RootElement.OnMouseMove(e.Location - (Size)RootElement.Bounds.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            RootElement.OnMouseMove(new Point(-1, -1));
        }
    }
}

namespace Telerik.WinControls.Layouts
{
    public class LayoutPanel : RadElement
    {
        public virtual void PerformLayoutCore(RadElement affectedElement) { }
        public virtual Size GetPreferredSizeCore(Size proposedSize) => proposedSize;
        public override Size GetPreferredSize(Size available) => GetPreferredSizeCore(available);
    }
}

namespace Telerik.WinControls.Primitives
{
    // A vertical gradient of the first NumberOfColors (2 to 4) colours at 0, GradientPercentage, GradientPercentage2, 1.
    public class FillPrimitive : RadElement
    {
        private readonly Color[] c = new Color[4];
        public Color BackColor { get { return c[0]; } set { c[0] = value; Invalidate(); } }
        public Color BackColor2 { get { return c[1]; } set { c[1] = value; Invalidate(); } }
        public Color BackColor3 { get { return c[2]; } set { c[2] = value; Invalidate(); } }
        public Color BackColor4 { get { return c[3]; } set { c[3] = value; Invalidate(); } }
        public int NumberOfColors { get; set; } = 2;
        public float GradientPercentage { get; set; } = 0.5f;
        public float GradientPercentage2 { get; set; } = 0.5f;

        protected override void PaintElement(Graphics g)
        {
            int n = Math.Max(2, Math.Min(4, NumberOfColors));
            if (Bounds.Width < 1 || Bounds.Height < 1) return;
            ColorBlend b = new ColorBlend(n);
            Array.Copy(c, b.Colors, n);
            Array.Copy(new[] { 0, GradientPercentage, GradientPercentage2 }, b.Positions, n - 1);
            b.Positions[n - 1] = 1;
            using (var br = new LinearGradientBrush(new Rectangle(0, -1, Bounds.Width, Bounds.Height + 2), Color.Empty, Color.Empty, LinearGradientMode.Vertical))
            {
                br.InterpolationColors = b;
                g.FillRectangle(br, new Rectangle(Point.Empty, Bounds.Size));
            }
        }
    }
}
