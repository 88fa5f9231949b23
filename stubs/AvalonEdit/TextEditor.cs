// Stand-in for AvalonEdit: a read-only text editor that shows a TextDocument through a WPF RichTextBox.
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Document")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Rendering")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Editing")]
[assembly: XmlnsPrefix("http://icsharpcode.net/sharpdevelop/avalonedit", "avalonEdit")]

namespace ICSharpCode.AvalonEdit.Editing
{
    public class TextArea
    {
        public TextView TextView { get; } = new TextView();
    }
}

namespace ICSharpCode.AvalonEdit
{
    using ICSharpCode.AvalonEdit.Editing;

    /// <summary>
    /// Shows Document with the text area's line transformers applied; the text is redrawn after each
    /// document change (one redraw per BeginUpdate/EndUpdate batch).
    /// </summary>
    public class TextEditor : ContentControl
    {
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            nameof(Document), typeof(TextDocument), typeof(TextEditor), new PropertyMetadata(null, OnDocumentChanged));

        /// <summary>
        /// IsReadOnly defaults to true in this stub, unlike AvalonEdit, where an editor can be
        /// edited until IsReadOnly is set.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly), typeof(bool), typeof(TextEditor), new PropertyMetadata(true, (d, e) => ((TextEditor)d)._box.IsReadOnly = (bool)e.NewValue));

        private readonly RichTextBox _box;
        private bool _redrawQueued;

        /// <summary>
        /// Document starts as null in this stub, whereas the AvalonEdit constructor gives each
        /// editor a new empty TextDocument.
        /// </summary>
        public TextEditor()
        {
            _box = new RichTextBox
            {
                IsReadOnly = true,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            Content = _box;
            TextArea = new TextArea();
            ((INotifyCollectionChanged)TextArea.TextView.LineTransformers).CollectionChanged += (s, e) => QueueRedraw();
        }

        public TextArea TextArea { get; }

        public TextDocument Document
        {
            get => (TextDocument)GetValue(DocumentProperty);
            set => SetValue(DocumentProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Text can only be read in this stub; in AvalonEdit, Text also has a setter that replaces
        /// the document's text.
        /// </summary>
        public string Text => Document?.Text ?? string.Empty;

        public void ScrollToEnd() => _box.ScrollToEnd();

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editor = (TextEditor)d;
            if (e.OldValue is TextDocument oldDocument)
                oldDocument.Changed -= editor.DocumentChangedHandler;
            if (e.NewValue is TextDocument newDocument)
                newDocument.Changed += editor.DocumentChangedHandler;
            editor.QueueRedraw();
        }

        private void DocumentChangedHandler(object sender, EventArgs e) => QueueRedraw();

        private void QueueRedraw()
        {
            if (_redrawQueued)
                return;
            _redrawQueued = true;
            Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(Redraw));
        }

        private void Redraw()
        {
            _redrawQueued = false;
            var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            _box.Document = TextArea.TextView.BuildFlowDocument(Document, typeface, Foreground ?? Brushes.Black);
        }
    }
}
