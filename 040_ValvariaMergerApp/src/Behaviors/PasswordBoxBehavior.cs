/*
 * Keeps a PasswordBox and a bindable SecureString Password in step in both directions, since
 * PasswordBox.Password is not a dependency property. Typing raises PasswordChanged, which copies
 * the box's SecurePassword into Password. Setting Password from a binding turns it into a plain
 * string and writes it into the box. Both paths meet in UpdateUiPassword, whose equality check
 * stops the box's own change from being written back and looping.
 */
using Microsoft.Xaml.Behaviors;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Valvaria.Project.VxProjectBase.Helpers;
 
namespace Valvaria.Merger.App.Behaviors
{
    public class PasswordBoxBehavior : Behavior<PasswordBox>
    {
        /// <summary>
        /// Holds the same object as AssociatedObject while attached; it is null before attach and
        /// after detach, so UpdateUiPassword writes nothing then.
        /// </summary>
        PasswordBox? _passwordBox;

        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
            nameof(Password),
            typeof(SecureString),
            typeof(PasswordBoxBehavior),
            new PropertyMetadata(PasswordPropertyChanged));
 
        public SecureString? Password
        {
            get { return (SecureString)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }
 
        static void PasswordPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            SecureString? securePassword = args.NewValue as SecureString;
            // Null values are ignored, so clearing the bound property leaves the text in the box
            // unchanged.
            if (securePassword == null)
                return;
 
            var behavior = dependencyObject as PasswordBoxBehavior;
            behavior?.UpdateUiPassword(securePassword);
        }
 
        void UpdateUiPassword(SecureString password)
        {
            var stringPassword = password.ToInsecureString();
            // Example: typing "a" sets Password, this method then sees the box already holds "a"
            // and skips the assignment, so PasswordChanged is not raised a second time.
            if (_passwordBox != null && _passwordBox.Password != stringPassword)
            {
                _passwordBox.Password = stringPassword;
            }
        }
 
        protected override void OnAttached()
        {
            _passwordBox = AssociatedObject;
            RegisterForEvents(_passwordBox);
            // Pushes a value bound before attach into the box, which the change callback could not
            // do while _passwordBox was null.
            UpdateUiPassword(Password);
            base.OnAttached();
        }
 
        protected override void OnDetaching()
        {
            UnregisterFromEvents(_passwordBox);
            _passwordBox = null;
            base.OnDetaching();
        }
 
        void RegisterForEvents(PasswordBox? passwordBox)
        {
            if (passwordBox == null)
            {
                return;
            }
            passwordBox.PasswordChanged += PasswordChanged;
        }
 
        void UnregisterFromEvents(PasswordBox? passwordBox)
        {
            if (passwordBox == null)
            {
                return;
            }
            passwordBox.PasswordChanged -= PasswordChanged;
        }
 
        void PasswordChanged(object sender, RoutedEventArgs e)
        {
            // The assignment comes back through PasswordPropertyChanged, where the equality check
            // ends the round trip.
            Password = _passwordBox?.SecurePassword;
        }
    }
}
