namespace Web.WebDownloader.Code;

/// <summary>
/// Appends time-stamped lines to WebDownloader.log in the user's local application data folder.
/// Logging never throws: a line that cannot be written is lost.
/// </summary>
public static class Logger
{
    private static readonly Lock _lock = new();

    public static string LogFilePath { get; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "TORLATIX", "WebDownloader", "WebDownloader.log");

    public static void Log(string category, string message)
    {
        try
        {
            using (_lock.EnterScope())
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath)!);
                File.AppendAllText(LogFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{category}] {message}{Environment.NewLine}");
            }
        }
        catch (Exception)
        {
        }
    }
}
