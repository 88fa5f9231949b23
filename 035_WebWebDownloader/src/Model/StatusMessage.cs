/*
 * Status text with a get-only severity defaulting to Info; Empty holds empty text.
 */
namespace Web.WebDownloader.Model;

public record StatusMessage(string Text, StatusSeverity Severity = StatusSeverity.Info)
{
    public StatusSeverity Severity { get; } = Severity;

    public static readonly StatusMessage Empty = new(string.Empty);
}
