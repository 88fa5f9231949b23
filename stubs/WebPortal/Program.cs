// Stand-in for the ValvaRia web portal: `WebPortal FOLDER` serves FOLDER until Ctrl+C or SIGTERM and prints each project's link.
namespace WebPortal;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        if (args.Length < 1 || !Directory.Exists(args[0]))
        {
            Console.Error.WriteLine("Usage: WebPortal FOLDER  (FOLDER/<projectId>/ holds each project's files)");
            return 2;
        }

        await using var portal = await Portal.StartAsync(args[0]);
        Console.WriteLine($"Portal at {portal.BaseUrl}");
        foreach (var projectId in portal.ProjectIds())
            Console.WriteLine($"Project link: {portal.ProjectLink(projectId)}");

        await portal.WaitForShutdownAsync();
        return 0;
    }
}
