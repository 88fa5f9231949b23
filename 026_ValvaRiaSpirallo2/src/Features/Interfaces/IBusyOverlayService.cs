using System.Windows.Forms;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Provides a non-blocking modal overlay that indicates background work is running.
/// Prevents the user from interacting with the main window while an operation is in progress.
/// </summary>
public interface IBusyOverlayService
{
    /// <summary>
    /// Shows the busy overlay over the specified owner form.
    /// </summary>
    /// <param name="owner">The form to lock and dim.</param>
    /// <param name="message">The message shown inside the overlay.</param>
    void Show(Form owner, string message = "Loading, please wait...");

    /// <summary>
    /// Hides the busy overlay and restores normal interaction.
    /// </summary>
    void Hide();

    /// <summary>
    /// Runs the specified asynchronous operation while the busy overlay is visible.
    /// </summary>
    /// <param name="owner">The form to lock and dim while the operation runs.</param>
    /// <param name="action">The async operation to execute.</param>
    /// <param name="message">The message shown inside the overlay.</param>
    System.Threading.Tasks.Task RunWithOverlayAsync(Form owner, Func<System.Threading.Tasks.Task> action, string message = "Loading, please wait...");

    /// <summary>
    /// Runs the specified asynchronous operation while the busy overlay is visible.
    /// </summary>
    /// <typeparam name="T">The return type of the operation.</typeparam>
    /// <param name="owner">The form to lock and dim while the operation runs.</param>
    /// <param name="action">The async operation to execute.</param>
    /// <param name="message">The message shown inside the overlay.</param>
    /// <returns>A task that returns the result of the operation.</returns>
    System.Threading.Tasks.Task<T> RunWithOverlayAsync<T>(Form owner, Func<System.Threading.Tasks.Task<T>> action, string message = "Loading, please wait...");
}
