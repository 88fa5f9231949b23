/*
 * An ICommand that can also be told to raise CanExecuteChanged so bound controls requery it.
 */
using System.Windows.Input;

namespace ValvaRia.Measurement3D.Interfaces
{
	public interface ICommandWithRaiseCanExecuteChanged : ICommand
	{
		void RaiseCanExecuteChanged();
	}
}
