using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// A list grid with its action panel above it. The panel's items (add, edit, delete, multiple
    /// selection) are keyed, so the controls using the container enable, check or run them by key.
    /// </summary>
    public class GridContainer : UserControl
    {
        public GridContainer()
        {
            Grid = new UltraGrid { Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false };
            ActionPanel = new ActionPanel { Dock = DockStyle.Top };
            Controls.Add(Grid);
            Controls.Add(ActionPanel);
        }

        public UltraGrid Grid { get; }

        public ActionPanel ActionPanel { get; }

        /// <summary>Runs the add action, as its button does, when the panel holds it and it is enabled.</summary>
        public void ExecuteNew()
        {
            if (ActionPanel.Contains("ACTION_ADD"))
            {
                ActionPanel["ACTION_ADD"].Execute();
            }
        }
    }

    /// <summary>The tool strip of keyed action items over a grid.</summary>
    public class ActionPanel : ToolStrip
    {
        private readonly List<ActionItem> _items = new List<ActionItem>();

        public ActionItem this[string key] => _items.First(i => i.Key == key);

        public bool Contains(string key) => _items.Any(i => i.Key == key);

        public void Add(ActionItem item)
        {
            _items.Add(item);
            Items.Add(item.Button);
        }
    }

    /// <summary>One button of an action panel; a checkable item toggles on each click.</summary>
    public partial class ActionItem
    {
        private readonly Action _execute;

        public ActionItem(string key, string text, Action execute, bool checkable = false)
        {
            Key = key;
            _execute = execute;
            Button = new ToolStripButton(text) { Name = key, CheckOnClick = checkable };
            Button.Click += (sender, e) => _execute();
        }

        public string Key { get; }

        public ToolStripButton Button { get; }

        public bool Enabled
        {
            get => Button.Enabled;
            set => Button.Enabled = value;
        }

        public bool Checked
        {
            get => Button.Checked;
            set => Button.Checked = value;
        }

        /// <summary>Runs the action unless the item is disabled.</summary>
        public void Execute()
        {
            if (Enabled)
            {
                _execute();
            }
        }
    }
}
