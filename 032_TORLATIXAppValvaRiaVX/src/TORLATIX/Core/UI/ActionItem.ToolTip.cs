namespace TORLATIX.Core.UI
{
    public partial class ActionItem
    {
        /// <summary>The tip shown over the item's button (null: none).</summary>
        public string ToolTipText
        {
            get => Button.ToolTipText;
            set => Button.ToolTipText = value;
        }
    }
}
