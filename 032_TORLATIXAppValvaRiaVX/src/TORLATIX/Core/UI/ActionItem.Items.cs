using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>The ready-made action items of the list controls and the layout options of an item.</summary>
    public partial class ActionItem
    {
        private ItemOptions _options;

        public static ActionItem CreateCopyItem(string text, Action execute) => new ActionItem("ACTION_COPY", text, execute);

        public static ActionItem CreatePasteItem(string text, Action execute) => new ActionItem("ACTION_PASTE", text, execute);

        public static ActionItem CreateSetDefault(string text, Action execute) => new ActionItem("ACTION_SETDEFAULT", text, execute);

        /// <summary>Places and sizes the item's button; an empty size keeps the button's own size.</summary>
        public ItemOptions Options
        {
            get => _options;
            set
            {
                _options = value;
                Button.Alignment = value.Align == Alignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
                Button.Margin = value.Margin;
                if (!value.Size.IsEmpty)
                {
                    Button.AutoSize = false;
                    Button.Size = value.Size;
                }
            }
        }
    }

    public enum Alignment
    {
        Left,
        Right
    }

    public class ItemOptions
    {
        public Alignment Align { get; set; }

        public Size Size { get; set; }

        /// <summary>Whether the button may take the focus; a tool strip button never does.</summary>
        public bool AcceptFocus { get; set; }

        public Padding Margin { get; set; }
    }
}
