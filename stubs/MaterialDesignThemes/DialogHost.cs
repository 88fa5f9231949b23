// Stand-in for MaterialDesignThemes: DialogHost shows dialog content over its own content and closes with a result.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
[assembly: XmlnsPrefix("http://materialdesigninxaml.net/winfx/xaml/themes", "materialDesign")]

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Hosts its Content and, while open, the DialogContent on a dimmed layer above it.
    /// OpenDialogCommand opens it with the command parameter as content (or the DialogContent already
    /// set); CloseDialogCommand closes it and hands the parameter to whoever awaits Show.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class DialogHost : ContentControl
    {
        public static readonly RoutedCommand OpenDialogCommand = new RoutedCommand(nameof(OpenDialogCommand), typeof(DialogHost));
        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand(nameof(CloseDialogCommand), typeof(DialogHost));

        public static readonly DependencyProperty IdentifierProperty = DependencyProperty.Register(
            nameof(Identifier), typeof(object), typeof(DialogHost), new PropertyMetadata(null));

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(DialogHost),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsOpenChanged));

        public static readonly DependencyProperty DialogContentProperty = DependencyProperty.Register(
            nameof(DialogContent), typeof(object), typeof(DialogHost), new PropertyMetadata(null));

        public static readonly DependencyProperty DialogContentTemplateProperty = DependencyProperty.Register(
            nameof(DialogContentTemplate), typeof(DataTemplate), typeof(DialogHost), new PropertyMetadata(null));

        private static readonly List<WeakReference<DialogHost>> LoadedHosts = new List<WeakReference<DialogHost>>();

        private TaskCompletionSource<object> _closed;

        public DialogHost()
        {
            Template = BuildTemplate();
            CommandBindings.Add(new CommandBinding(OpenDialogCommand, (s, e) => Open(e.Parameter), (s, e) => e.CanExecute = true));
            CommandBindings.Add(new CommandBinding(CloseDialogCommand, (s, e) => Close(e.Parameter), (s, e) => e.CanExecute = IsOpen));
            Loaded += (s, e) => { lock (LoadedHosts) LoadedHosts.Add(new WeakReference<DialogHost>(this)); };
            Unloaded += (s, e) => { lock (LoadedHosts) LoadedHosts.RemoveAll(r => !r.TryGetTarget(out var h) || h == this); };
        }

        public object Identifier
        {
            get => GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public object DialogContent
        {
            get => GetValue(DialogContentProperty);
            set => SetValue(DialogContentProperty, value);
        }

        public DataTemplate DialogContentTemplate
        {
            get => (DataTemplate)GetValue(DialogContentTemplateProperty);
            set => SetValue(DialogContentTemplateProperty, value);
        }

        /// <summary>
        /// Opens the loaded host whose Identifier equals dialogIdentifier with the given content; the task
        /// ends with the parameter the dialog is closed with.
        /// </summary>
        public static Task<object> Show(object content, object dialogIdentifier)
        {
            // Only this two-argument Show exists in this stub; MaterialDesignThemes also has
            // overloads that take opened and closing event handlers.
            DialogHost host = FindHost(dialogIdentifier)
                ?? throw new InvalidOperationException($"No loaded DialogHost has the identifier '{dialogIdentifier}'.");
            return host.Open(content);
        }

        private static DialogHost FindHost(object identifier)
        {
            lock (LoadedHosts)
            {
                foreach (var reference in LoadedHosts)
                {
                    if (reference.TryGetTarget(out var host) && Equals(host.Identifier, identifier))
                        return host;
                }
            }
            return null;
        }

        private Task<object> Open(object content)
        {
            if (content != null)
                DialogContent = content;
            // Opening while already open replaces this source, so the earlier Show task never
            // completes; MaterialDesignThemes instead throws InvalidOperationException when the
            // host is already open.
            _closed = new TaskCompletionSource<object>();
            var task = _closed.Task;
            IsOpen = true;
            return task;
        }

        private void Close(object result)
        {
            // No opened or closing events are raised here, so a close cannot be cancelled, unlike
            // MaterialDesignThemes, whose DialogClosing handlers can cancel it.
            var closed = _closed;
            _closed = null;
            IsOpen = false;
            closed?.TrySetResult(result);
        }

        private static void IsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Closing by binding (IsOpen = false) also ends a pending Show, with no result.
            var host = (DialogHost)d;
            if (!(bool)e.NewValue && host._closed != null)
                host.Close(null);
        }

        private static ControlTemplate BuildTemplate()
        {
            var root = new FrameworkElementFactory(typeof(Grid));

            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(ContentProperty));
            content.SetValue(ContentPresenter.ContentTemplateProperty, new TemplateBindingExtension(ContentTemplateProperty));
            root.AppendChild(content);

            var overlay = new FrameworkElementFactory(typeof(Border));
            overlay.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)));
            overlay.SetBinding(VisibilityProperty, new System.Windows.Data.Binding(nameof(IsOpen))
            {
                RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter()
            });

            var card = new FrameworkElementFactory(typeof(Border));
            card.SetValue(Border.BackgroundProperty, Brushes.White);
            card.SetValue(Border.PaddingProperty, new Thickness(16));
            card.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            card.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);

            var dialog = new FrameworkElementFactory(typeof(ContentPresenter));
            dialog.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(DialogContentProperty));
            dialog.SetValue(ContentPresenter.ContentTemplateProperty, new TemplateBindingExtension(DialogContentTemplateProperty));
            card.AppendChild(dialog);
            overlay.AppendChild(card);
            root.AppendChild(overlay);

            return new ControlTemplate(typeof(DialogHost)) { VisualTree = root };
        }
    }
}
