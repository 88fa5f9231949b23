/*
 * Turns file drops on a UI element into execution of a bound DropFileCommand. While a drag enters,
 * moves over or leaves the element, the dragged data is checked with the command's CanExecute. The
 * drop effect is set to Link when the command accepts the data and to None when it refuses it. On
 * drop the same check runs again, and the command receives the array of file paths, or null when
 * the data holds no files or its first entry is null.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Valvaria.Merger.App.Behaviors
{
    public class ProjectDropBehavior : Behavior<UIElement>
    {
        /// <summary>
        /// Receives a string[] of paths or null, both in CanExecute and in Execute.
        /// </summary>
        public static readonly DependencyProperty DropFileCommandProperty = DependencyProperty.Register(nameof(DropFileCommand), typeof(ICommand), typeof(ProjectDropBehavior), new PropertyMetadata());

        protected override void OnAttached()
        {
            base.OnAttached();
            SubscribeToEvents();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            UnsubscribeFromEvents();
        }

        private void SubscribeToEvents()
        {
            var uiElement = AssociatedObject;
            if (uiElement == null)
            {
                return;
            }
            uiElement.Drop += ElementDrop;
            uiElement.DragOver += ElementDragOver;
            uiElement.DragLeave += ElementDragLeave;
            uiElement.DragEnter += ElementDragEnter;
        }

        private void UnsubscribeFromEvents()
        {
            var uiElement = AssociatedObject;
            if (uiElement == null)
            {
                return;
            }
            uiElement.Drop -= ElementDrop;
            uiElement.DragOver -= ElementDragOver;
            uiElement.DragLeave -= ElementDragLeave;
            uiElement.DragEnter -= ElementDragEnter;
        }

        public ICommand DropFileCommand
        {
            get => (ICommand)GetValue(DropFileCommandProperty);
            set => SetValue(DropFileCommandProperty, value);
        }

        private void ElementDrop(object sender, DragEventArgs e)
        {
            ValidateDropped(e);
            var files = GetDroppedFiles(e);
            // CanExecute is asked again at drop time rather than reusing the drag-time result,
            // because the command's state can change in between.
            if (DropFileCommand.CanExecute(files))
            {
                DropFileCommand.Execute(files);
            }
        }

        /// <summary>
        /// Example: dropping two files returns both paths; dragging plain text, which has no
        /// FileDrop format, or an array whose first entry is null, returns null.
        /// </summary>
        string[]? GetDroppedFiles(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return default;

            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files.FirstOrDefault() == null)
                return default;

            return files;
        }

        void ValidateDropped(DragEventArgs e)
        {
            var files = GetDroppedFiles(e);
            if (!DropFileCommand.CanExecute(files))
            {
                // Marking the event handled together with None keeps the element from reporting
                // the drop as allowed.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }
            // Handled stays false on this path, so the event continues to route.
            e.Effects = DragDropEffects.Link;
        }

        private void ElementDragLeave(object sender, DragEventArgs e)
        {
            ValidateDropped(e);
        }

        private void ElementDragOver(object sender, DragEventArgs e)
        {
            ValidateDropped(e);
        }

        private void ElementDragEnter(object sender, DragEventArgs e)
        {
            ValidateDropped(e);
        }
    }
}
