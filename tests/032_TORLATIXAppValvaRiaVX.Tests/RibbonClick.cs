using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>Clicks ribbon buttons of the main window and answers the dialogs they open.</summary>
    internal static class RibbonClick
    {
        /// <summary>Shows the window and clicks the ribbon button of the key; answer handles each dialog once (else it is closed with OK); gives the dialogs' texts.</summary>
        public static List<string> ClickAndAnswer(MainForm form, string key, Func<Form, bool> answer = null)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            form.Show();
            Application.DoEvents();
            var button = (Button)form.Controls.Find(key, true).Single(c => c is Button);
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToList())
                    {
                        seen.Add(dialog.Text + ": " + string.Join(" ", Texts(dialog)));
                        if (answer == null || !answer(dialog))
                            dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                Application.DoEvents();
                button.PerformClick();
            }
            return seen;
        }

        /// <summary>Picks the folder in the folder dialog (the dialog window's owner is the FolderBrowserDialog).</summary>
        public static Func<Form, bool> ChooseFolder(string folder) => dialog =>
        {
            if (!(dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) is FolderBrowserDialog browser))
                return false;
            browser.SelectedPath = folder;
            dialog.DialogResult = DialogResult.OK;
            return true;
        };

        /// <summary>The texts of the control and its children, with the control's own string fields.</summary>
        public static IEnumerable<string> Texts(Control control) =>
            control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(control))
                .Concat(control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(Texts(c))));
    }
}
