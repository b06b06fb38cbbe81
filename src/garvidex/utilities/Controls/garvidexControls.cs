/*
 * Implements a Telerik bubble bar, a horizontal strip of items in which the item under the mouse
 * is scaled to 1.5 times its size. BubbleBarLayout places its children left to right with their
 * bottoms aligned and sizes itself from their scaled widths. BubbleBarElement hosts that layout,
 * changes item scales as the mouse moves and asks for a new layout. BubbleBar wraps the element in
 * a control with a caption label docked on the left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace garvidex.utilities.Controls
{
    public class BubbleBarLayout : LayoutPanel
    {
        /// <summary>
        /// Filled in by PerformLayoutCore and returned as it stands by GetPreferredSizeCore, so the
        /// preferred size reflects the last layout pass.
        /// </summary>
        private Size prefferedSize;

        /// <summary>
        /// Makes two passes. The first adds up the scaled widths and takes the tallest unscaled
        /// height; the second places each child left to right with its top at that height minus its
        /// scaled height. Example: two items 32 high, the second scaled by 1.5: the strip height is
        /// 32 and the second item's top is 32 - 48 = -16, which rises into the element's 16-pixel
        /// top padding.
        /// </summary>
        public override void PerformLayoutCore(RadElement affectedElement)
        {
            this.prefferedSize = Size.Empty;
            foreach (RadElement visualItem in this.Children)
            {
                Size preferredSize = visualItem.GetPreferredSize(this.AvailableSize);
                // Only the width is scaled here, so the strip's height stays the same when an item
                // grows.
                preferredSize.Width = (int)((double)preferredSize.Width * visualItem.ScaleTransform.Width);
                this.prefferedSize.Width += preferredSize.Width;
                this.prefferedSize.Height = Math.Max(this.prefferedSize.Height, preferredSize.Height);
            }

            {
                var left = 0;
                foreach (RadElement visualItem in this.Children)
                {
                    Size preferredSize = visualItem.GetPreferredSize(this.AvailableSize);
                    // Bounds keep the unscaled size while the top comes from the scaled height,
                    // and the left position advances by the scaled width so that neighbours make
                    // room for an enlarged item.
                    visualItem.Bounds = new Rectangle(new Point(left, this.prefferedSize.Height - (int)((double)preferredSize.Height * visualItem.ScaleTransform.Height)), preferredSize);
                    left += (int)((double)preferredSize.Width * visualItem.ScaleTransform.Width);
                }
            }
        }

        public override Size GetPreferredSizeCore(Size proposedSize)
        {
            return this.prefferedSize;
        }
    }

    public class BubbleBarElement : RadElement
    {
        private BubbleBarLayout layout = new BubbleBarLayout();

        public BubbleBarElement()
        {
            // Room above the items for the enlarged one.
            this.Padding = new Padding(0, 16, 0, 0);
            this.Children.Add(this.layout);
        }

        /// <summary>
        /// This is the layout's own child collection, so adding an element here places it straight
        /// into the bubble layout.
        /// </summary>
        public RadItemOwnerCollection Items
        {
            get
            {
                return this.layout.Children;
            }
        }

        protected override void OnMouseMove(Point location)
        {
            bool changed = false;
            // Moves the mouse position into the layout's coordinate space, because the item bounds
            // are relative to the layout.
            location.Offset(-this.layout.Bounds.X, -this.layout.Bounds.Y);
            foreach (RadElement item in this.Items)
            {
                SizeF scale = item.ScaleTransform;
                // The hit test uses the scaled footprint anchored at the item's origin, so an
                // enlarged item stays enlarged while the mouse is anywhere over its larger area.
                RectangleF r = new RectangleF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width * scale.Width, item.Bounds.Height * scale.Height);
                SizeF wanted = r.Contains(location) ? new SizeF(1.5f, 1.5f) : new SizeF(1f, 1f);
                if (wanted != scale)
                {
                    item.ScaleTransform = wanted;
                    changed = true;
                }
            }
            // Layout is redone only when some scale actually changed, so moving within the same
            // item triggers no layout pass.
            if (changed)
            {
                this.PerformLayout();
            }
        }
    }

    public class BubbleBar : RadControl
    {
        private BubbleBarElement element;

        protected override void CreateChildItems(RadElement parent)
        {
            this.element = new BubbleBarElement();
            // Lets the element take its size from its content, which comes from the layout's
            // cached preferred size.
            this.element.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
            parent.Children.Add(this.element);
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BubbleBarElement Element
        {
            get
            {
                return this.element;
            }
        }

        private RadLabel _caption = new RadLabel();

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RadLabel Caption
        {
            get 
            {
                return _caption;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content), RadEditItemsActionAttribute()]
        public RadItemOwnerCollection Items
        {
            get
            {
                return this.element.Items;
            }
        }


        public BubbleBar()
        {
            // The caption is a separate Windows Forms child control docked on the left, not an
            // element inside the bubble strip.
            Controls.Add(_caption);
            _caption.Dock = DockStyle.Left;
            _caption.TextAlignment = ContentAlignment.MiddleCenter;
            _caption.Padding = new Padding(20, 0, 0, 0);
        }

    }

}
