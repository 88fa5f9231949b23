// Stand-in for MsBox.Avalonia: a message box that can be shown as a dialog of an owner window.
using System.Threading.Tasks;
using Avalonia.Controls;

namespace MsBox.Avalonia.Base;

public interface IMsBox<T>
{
    Task<T> ShowWindowDialogAsync(Window owner);
}
