/*
 * Runs the web downloader end to end against a portal that serves a temporary folder. Each test
 * lays out project files and an info JSON under PortalRoot, logs in through the login view model,
 * loads the project into the download view model with OpenProject, then downloads into Downloads.
 * InitializeAsync starts the portal and points the shared download setting at this test's folder;
 * DisposeAsync stops the portal and removes everything. Files and info must be written before
 * OpenProject, which reads them. The assertions read the view model's status, button text and
 * progress, the files on disk, and the portal's served-file and download-log lists.
 */
using System.IO.Compression;
using System.Reactive;
using System.Reactive.Linq;
using System.Text.Json;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using ReactiveUI;
using Web.WebDownloader.Code;
using Web.WebDownloader.Model;
using Web.WebDownloader.ViewModels;
using WebPortal;
using Xunit;

namespace Web.WebDownloader.Tests;

/// <summary>
/// Each test serves its own folder through the stand-in portal, logs in through the login view model as the
/// main window does, and downloads into its own folder.
/// </summary>
public class DownloaderTests : IAsyncLifetime
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own GUID folder and
    /// shares neither portal content nor downloads with another test.
    /// </summary>
    private readonly string _work = Path.Combine(Path.GetTempPath(), "webdownloader-tests", Guid.NewGuid().ToString("N"));
    private readonly Guid _projectId = Guid.NewGuid();
    private Portal _portal = null!;

    private string PortalRoot => Path.Combine(_work, "portal");
    private string Downloads => Path.Combine(_work, "downloads");

    public async Task InitializeAsync()
    {
        // The project's folder is created before the portal starts, so it exists even in tests
        // that add no files.
        Directory.CreateDirectory(Path.Combine(PortalRoot, _projectId.ToString()));
        _portal = await Portal.StartAsync(PortalRoot);
        // PersistentSettings.Instance is shared by all tests, so it is pointed at this test's
        // Downloads; LocationText and the download targets below resolve under it.
        PersistentSettings.Instance.DownloadDirectory = Downloads;
    }

    public async Task DisposeAsync()
    {
        await _portal.DisposeAsync();
        // The recursive delete removes the portal folder and the downloads together.
        Directory.Delete(_work, true);
    }

    [AvaloniaFact]
    public async Task Login_with_a_portal_link_opens_the_download_view()
    {
        var (main, login) = ShowLogin();
        login.ProjectDownloadLink = _portal.ProjectLink(_projectId);

        // The command is cast so its Execute observable can be awaited; the await returns once the
        // login has finished.
        await ((ReactiveCommand<Unit, Unit>)login.LoginCommand).Execute();

        Assert.IsType<DownloadViewModel>(main.Router.GetCurrentViewModel());
        // The login stores the portal's base URL and the project id in the static State.
        Assert.Equal(_portal.BaseUrl, State.ValvaRiaWebUrl);
        Assert.Equal(_projectId.ToString(), State.ProjectId);
    }

    [AvaloniaTheory]
    [InlineData("http://example.com/api/Project/{project}/GuestLogin", "Invalid project download link. Please check the link and try again.")]
    [InlineData("{portal}/api/Projects", "Invalid project download link. Please check the link and try again.")]
    [InlineData("{portal}/api/Project/00000000-0000-0000-0000-000000000001/GuestLogin", "Download link doesn't exist, please contact project administrator")]
    public async Task Login_refuses_a_bad_link(string link, string expectedError)
    {
        var (main, login) = ShowLogin();
        // The placeholders are filled in. Case one has a foreign host and case two does not have
        // the GuestLogin link shape; both give the format error. Case three is well formed but
        // names a project id with no folder.
        login.ProjectDownloadLink = link.Replace("{portal}", _portal.BaseUrl).Replace("{project}", _projectId.ToString());

        await ((ReactiveCommand<Unit, Unit>)login.LoginCommand).Execute();

        Assert.Equal(expectedError, login.ProjectDownloadLinkError);
        // Assert.Same checks that the router stayed on this login view.
        Assert.Same(login, main.Router.GetCurrentViewModel());
    }

    [AvaloniaFact]
    public async Task Project_info_names_the_project_and_counts_only_downloadable_files()
    {
        WriteInfo(new { ProjectName = "North/Sewer" });
        AddFile("DB/project.db", 100);
        AddFile("Picture/Nod/1.jpg", 20);
        AddFile("Video/Nod/Web/1.mp4", 1000);              // web video: left out
        AddFile("Misc/Temp/LightViewer/AppData.zip", 1000); // blocked path: left out
        AddFile("Other/readme.txt", 1000);                 // not an allowed path: left out

        var download = await OpenProject();

        // Only DB (100) and Picture (20) count: 100 + 20 = 120 bytes. The slash in the name
        // becomes an underscore in the folder name.
        Assert.Equal("North/Sewer (120B)", download.ProjectName);
        Assert.Equal(120, download.ProgressMax);
        Assert.Equal(Path.Combine(Downloads, "North_Sewer"), download.LocationText);
        Assert.True(download.IsDownloadButtonEnabled);
        Assert.Equal("START", download.DownloadButtonText);
    }

    [AvaloniaTheory]
    [InlineData("IsAllowedToDownload", false, "Project cannot be downloaded. Please contact company administrator.", StatusSeverity.Error)]
    [InlineData("IsUpgrading", true, "Project is now being upgraded. Please try again later.", StatusSeverity.Warning)]
    [InlineData("IsBeingRenamed", true, "Project is being renamed. Please try again later.", StatusSeverity.Warning)]
    [InlineData("IsCreatingInspectionsFromVideos", true, "Inspections from video creation is ongoing for the project. Please try again later.", StatusSeverity.Warning)]
    public async Task Download_is_held_back_while_the_portal_blocks_the_project(string flag, bool value, string expected, StatusSeverity severity)
    {
        // The flag's value is lowercased because JSON takes only true and false; "True" would not
        // parse.
        File.WriteAllText(Path.Combine(PortalRoot, _projectId + ".json"), $"{{\"ProjectName\":\"P\",\"{flag}\":{value.ToString().ToLowerInvariant()}}}");
        AddFile("DB/project.db", 100);
        var download = await OpenProject();

        await download.Download();

        Assert.Equal(new StatusMessage(expected, severity), download.Status);
        Assert.Empty(_portal.ServedFiles);
        // Neither a file request nor the project folder may happen when the portal blocks the
        // project.
        Assert.False(Directory.Exists(Path.Combine(Downloads, "P")));
    }

    [AvaloniaFact]
    public async Task Download_fetches_every_file_reaches_the_end_and_logs_the_download()
    {
        WriteInfo(new { ProjectName = "P" });
        var files = new[] { "DB/project.db", "Module/m.dat", "Picture/Nod/1.jpg", "Picture/Sec/2.jpg", "project.vx" };
        foreach (var (file, i) in files.Select((f, i) => (f, i)))
            AddFile(file, 50_000 + i);
        var download = await OpenProject();

        await download.Download();

        var target = Path.Combine(Downloads, "P");
        foreach (var file in files)
            Assert.Equal(File.ReadAllBytes(PortalFile(file)), File.ReadAllBytes(Path.Combine(target, file)));
        Assert.Equal(download.ProgressMax, download.ProgressValue);
        Assert.Equal(new StatusMessage("Download complete", StatusSeverity.Success), download.Status);
        Assert.Equal("OPEN", download.DownloadButtonText);
        Assert.False(File.Exists(Path.Combine(target, ".downloading")));
        // Exactly one download log entry, for this project, is expected after a complete run.
        Assert.Equal([_projectId], _portal.DownloadLogs);
    }

    [AvaloniaFact]
    public async Task Download_resumes_after_the_last_saved_file_and_refetches_unfinished_ones()
    {
        WriteInfo(new { ProjectName = "P" });
        foreach (var file in new[] { "DB/a.db", "DB/b.db", "DB/c.db", "DB/d.db" })
            AddFile(file, 1000);
        // An earlier run finished a and c (c saved last) while b was still being written.
        var target = Path.Combine(Downloads, "P");
        // This builds what an interrupted run leaves: finished files, a partial file with the
        // .webdownloading suffix, and the .downloading progress file.
        Directory.CreateDirectory(Path.Combine(target, "DB"));
        File.WriteAllText(Path.Combine(target, "DB", "a.db"), "kept");
        File.WriteAllText(Path.Combine(target, "DB", "c.db"), "kept");
        File.WriteAllText(Path.Combine(target, "DB", "b.db.webdownloading"), "partial");
        // ProgressValue 2000 is a.db and c.db at 1000 bytes each; CurrentFile marks c.db as the
        // last file saved.
        File.WriteAllText(Path.Combine(target, ".downloading"),
            JsonSerializer.Serialize(new ProgressState { ProgressValue = 2000, CurrentFile = "DB/c.db" }));

        var download = await OpenProject();
        Assert.Equal("RESUME", download.DownloadButtonText);
        // The view model reads the progress file when the project loads, so it resumes at 2000.
        Assert.Equal(2000, download.ProgressValue);

        await download.Download();

        // Only b.db (its partial file marks it unfinished) and d.db (after c.db) are fetched; a.db
        // keeps its "kept" text.
        Assert.Equal(new[] { $"{_projectId}/DB/b.db", $"{_projectId}/DB/d.db" }, _portal.ServedFiles.Order());
        Assert.Equal("kept", File.ReadAllText(Path.Combine(target, "DB", "a.db")));
        Assert.Equal(File.ReadAllBytes(PortalFile("DB/b.db")), File.ReadAllBytes(Path.Combine(target, "DB", "b.db")));
        Assert.False(File.Exists(Path.Combine(target, "DB", "b.db.webdownloading")));
        Assert.Equal(download.ProgressMax, download.ProgressValue);
        Assert.Equal(new StatusMessage("Download complete", StatusSeverity.Success), download.Status);
    }

    [AvaloniaFact]
    public async Task Download_stops_with_an_error_when_the_portal_lost_a_file()
    {
        WriteInfo(new { ProjectName = "P" });
        AddFile("DB/project.db", 1000);
        var download = await OpenProject();
        // The file is deleted after the project is loaded, so the listing still names it but
        // fetching it fails.
        File.Delete(PortalFile("DB/project.db"));

        await download.Download();

        Assert.Equal(new StatusMessage("File not found: DB/project.db", StatusSeverity.Error), download.Status);
        Assert.Equal("RESUME", download.DownloadButtonText);
        // The progress file stays so a later run can resume, and no download is logged.
        Assert.True(File.Exists(Path.Combine(Downloads, "P", ".downloading")));
        Assert.Empty(_portal.DownloadLogs);
    }

    [AvaloniaFact]
    public async Task Download_with_LightViewer_unpacks_the_viewer_tools_and_project_data()
    {
        WriteInfo(new { ProjectName = "P", HasCleverScan = true });
        AddFile("DB/project.db", 1000);
        // The viewer's project data sits under the project folder; the viewer and CleverScan tools
        // sit in the portal's System folder.
        AddZip(Path.Combine(_projectId.ToString(), Portal.LightViewerDataPath), "AppData/settings.json");
        AddZip("System/LightViewer.zip", "LightViewer/LightViewer.exe");
        AddZip("System/CleverScan.zip", "CleverScan/CleverScan.exe");
        var download = await OpenProject();
        download.IncludeLightViewer = true;

        await download.Download();

        var target = Path.Combine(Downloads, "P");
        Assert.True(File.Exists(Path.Combine(target, "AppData", "settings.json")));
        Assert.True(File.Exists(Path.Combine(target, "LightViewer", "LightViewer.exe")));
        Assert.True(File.Exists(Path.Combine(target, "CleverScan", "CleverScan.exe")));
        Assert.True(File.Exists(Path.Combine(target, "DB", "project.db")));
        // The archives are unpacked into the target and not left there as zip files.
        Assert.False(File.Exists(Path.Combine(target, "AppData.zip")));
        // The unpacked archives add to the total, so ProgressMax exceeds the 1000 bytes of
        // project.db.
        Assert.True(download.ProgressMax > 1000);
        Assert.Equal(download.ProgressMax, download.ProgressValue);
        Assert.Equal(new StatusMessage("Download complete", StatusSeverity.Success), download.Status);
    }

    [AvaloniaFact]
    public async Task Download_keeps_project_files_of_one_name_in_their_own_folders()
    {
        WriteInfo(new { ProjectName = "P" });
        var paths = new[] { "Picture/Nod/1.jpg", "Picture/Sec/1.jpg" };
        AddFile(paths[0], 1000);
        AddFile(paths[1], 1001);
        await OpenProject();
        var target = Path.Combine(Downloads, "P");
        // BatchDownloader is called directly with both files named 1.jpg, so it must place each
        // file by its RelativePath or the second would overwrite the first.
        Directory.CreateDirectory(target);
        // files named by their file name alone, as the portal lists them
        var files = paths.Select(p => new StorageFile { Name = "1.jpg", RelativePath = p, Size = new FileInfo(PortalFile(p)).Length }).ToList();

        // The reporter's total is 2001 (1000 + 1001), and progress updates are ignored.
        var (error, _) = await new BatchDownloader(target, target, new ProgressReporter(() => 2001, (_, _) => { }), new DownloadProgressFileManager(), CancellationToken.None)
            .DownloadAsync(files, new ProgressState());

        Assert.Null(error);
        foreach (var path in paths)
            Assert.Equal(File.ReadAllBytes(PortalFile(path)), File.ReadAllBytes(Path.Combine(target, path)));
    }

    private (MainWindowViewModel Main, LoginViewModel Login) ShowLogin()
    {
        var main = new MainWindowViewModel();
        // ReactiveCommand.Execute does nothing until it is subscribed to; Subscribe runs the
        // navigation to the login view.
        main.GoToLoginView.Execute().Subscribe();
        return (main, (LoginViewModel)main.Router.GetCurrentViewModel()!);
    }

    /// <summary>Logs in with the project's link and loads the project as the download view does when shown.</summary>
    private async Task<DownloadViewModel> OpenProject()
    {
        var (main, login) = ShowLogin();
        login.ProjectDownloadLink = _portal.ProjectLink(_projectId);
        await ((ReactiveCommand<Unit, Unit>)login.LoginCommand).Execute();
        var download = (DownloadViewModel)main.Router.GetCurrentViewModel()!;
        // The download view model is given a parent window as the main window gives it when the
        // view is shown.
        download.ParentWindow = new Window();
        await download.GetProjectInfo();
        return download;
    }

    private void WriteInfo(object info) =>
        File.WriteAllText(Path.Combine(PortalRoot, _projectId + ".json"), JsonSerializer.Serialize(info));

    private string PortalFile(string relativePath) => Path.Combine(PortalRoot, _projectId.ToString(), relativePath);

    private void AddFile(string relativePath, int size)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(PortalFile(relativePath))!);
        // Each byte is i * 7 plus the path length, cut to a byte; for "DB/project.db" (13
        // characters) the bytes begin 13, 20, 27.
        File.WriteAllBytes(PortalFile(relativePath), Enumerable.Range(0, size).Select(i => (byte)(i * 7 + relativePath.Length)).ToArray());
    }

    private void AddZip(string pathUnderPortal, string entryName)
    {
        var path = Path.Combine(PortalRoot, pathUnderPortal);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        // Disposal runs in reverse order: the writer flushes the entry's text, then the archive is
        // written to the file.
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        using var writer = new StreamWriter(zip.CreateEntry(entryName).Open());
        writer.Write("content of " + entryName);
    }
}
