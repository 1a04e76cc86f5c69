// Stand-in for the DevExpress controls that the pickers use, built on System.Windows.Forms.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    // 0 is the control's default alignment.
    public enum HorzAlignment { Center = 1 }
    public enum VertAlignment { Center = 1 }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    // 0 is no border.
    public enum BorderStyles { Flat = 1 }
}

namespace DevExpress.XtraEditors
{
    // 0 is the label's own sizing.
    public enum LabelAutoSizeMode { None = 1 }

    public class XtraForm : Form { }

    public class SimpleButton : Button { }

    public class LabelControl : Label
    {
        private BorderStyles borderStyle;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        // A Label made in code keeps the size that it is given, which is what None asks for.
        public LabelAutoSizeMode AutoSizeMode { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.Flat ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Appearance.Options.UseTextOptions)
            {
                base.OnPaint(e);
                return;
            }
            var flags = TextFormatFlags.WordBreak;
            if (Appearance.TextOptions.HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            if (Appearance.TextOptions.VAlignment == VertAlignment.Center) flags |= TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags);
        }
    }

    /// <summary>
    /// A list box whose items keep the very objects that were added, each drawn with its ToString()
    /// after the image at its index in ImageList.
    /// </summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        private readonly List<int> imageIndexes = new List<int>();

        /// <summary>
        /// Item height is fixed at 18 pixels here, which fits the 16-pixel images plus the
        /// one-pixel top offset used in OnDrawItem.
        /// </summary>
        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
            Items = new ImageListBoxItemCollection(this);
        }

        public ImageList ImageList { get; set; }

        public new ImageListBoxItemCollection Items { get; private set; }

        public new object SelectedValue
        {
            get { return SelectedItem; }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas the DevExpress control defers its
        /// updates between them.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        private int AddItem(object value, int imageIndex)
        {
            imageIndexes.Add(imageIndex);
            return base.Items.Add(value);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            var left = e.Bounds.Left + 2;
            var imageIndex = imageIndexes[e.Index];
            if (ImageList != null && imageIndex >= 0 && imageIndex < ImageList.Images.Count)
            {
                ImageList.Draw(e.Graphics, left, e.Bounds.Top + 1, imageIndex);
                left += ImageList.ImageSize.Width + 4;
            }
            var textBounds = new System.Drawing.Rectangle(left, e.Bounds.Top, e.Bounds.Right - left, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, GetItemText(base.Items[e.Index]), e.Font, textBounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Offers only the two Add overloads, whereas the DevExpress item collection also has
        /// Clear, Remove, Count and an indexer; images are kept by position in imageIndexes,
        /// parallel to base.Items.
        /// </summary>
        public class ImageListBoxItemCollection
        {
            private readonly ImageListBoxControl owner;

            internal ImageListBoxItemCollection(ImageListBoxControl owner)
            {
                this.owner = owner;
            }

            public int Add(object value)
            {
                return owner.AddItem(value, -1);
            }

            public int Add(object value, int imageIndex)
            {
                return owner.AddItem(value, imageIndex);
            }
        }
    }
}
