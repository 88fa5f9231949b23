/*
 * Holds a ribbon button's command and raises PropertyChanged when a different command is set, so
 * bound buttons switch to it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    /// <summary>
    /// Data behind a ribbon button: the command it runs when clicked.
    /// </summary>
    public class ButtonData : INotifyPropertyChanged
    {
        private ICommand _command;

        public ICommand Command
        {
            get => _command;
            set
            {
                // Assigning the same command again returns early, raising no event.
                if (_command == value)
                    return;
                _command = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in "Command" when called from its setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
