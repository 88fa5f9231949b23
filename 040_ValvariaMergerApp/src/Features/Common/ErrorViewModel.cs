/*
 * Carries one error message, fixed at construction, for a view to bind to.
 */
namespace Valvaria.Merger.App.Features.Common;

internal class ErrorViewModel(string error)
{
	public string Error { get; } = error;
}
