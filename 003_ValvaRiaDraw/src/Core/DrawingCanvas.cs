using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ValvaRia.Draw.Core.Commands;

namespace ValvaRia.Draw.Core
{
    /// <summary>
    /// Canvas that holds the shapes of the current page, their selection and the undo history.
    /// </summary>
    public class DrawingCanvas : Canvas
    {
        /// <summary>
        /// Marks a shape on the canvas as selected.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.RegisterAttached(
            "IsSelected", typeof(bool), typeof(DrawingCanvas), new FrameworkPropertyMetadata(false));

        public static bool GetIsSelected(UIElement element) => (bool)element.GetValue(IsSelectedProperty);

        public static void SetIsSelected(UIElement element, bool value) => element.SetValue(IsSelectedProperty, value);

        private readonly Stack<CommandBase> _history = new Stack<CommandBase>();

        /// <summary>
        /// Set by every change recorded in the history or undone; cleared when the project is
        /// saved, opened or created.
        /// </summary>
        public bool IsModified { get; set; }

        public void UnselectAll()
        {
            foreach (UIElement child in Children)
            {
                SetIsSelected(child, false);
            }
        }

        public void AddCommandToHistory(CommandBase command)
        {
            _history.Push(command);
            IsModified = true;
        }

        /// <summary>
        /// Reverts the last change recorded in the history.
        /// </summary>
        public void Undo()
        {
            if (_history.Count == 0)
                return;
            _history.Pop().Undo();
            IsModified = true;
        }

        public void ClearHistory()
        {
            _history.Clear();
            IsModified = false;
        }
    }
}
