namespace Valvaria.Project.Connection;

/// <summary>
/// Outcome of a connection test; Error holds the reason when it failed.
/// </summary>
public class ConnectionTestResult
{
    private ConnectionTestResult(bool isSuccess, string? error)
    {
        IsSuccess = isSuccess;
        Error = error;
    }

    public static ConnectionTestResult Success { get; } = new(true, null);

    public bool IsSuccess { get; }

    public string? Error { get; }

    public static ConnectionTestResult Failed(string error) => new(false, error);
}
