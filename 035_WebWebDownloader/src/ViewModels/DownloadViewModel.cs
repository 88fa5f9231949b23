using Avalonia;
using Avalonia.Controls;
using Avalonia.Threading;
using MsBox.Avalonia;
using MsBox.Avalonia.Enums;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Web.WebDownloader.Code;
using Web.WebDownloader.Model;
using Web.WebDownloader.Service;

namespace Web.WebDownloader.ViewModels;

public class DownloadViewModel : ViewModelBase
{
    private readonly DownloadProgressFileManager _progressFileManager = new();
    private readonly Interaction<string, Uri[]> _selectPathInteraction;
    private readonly Interaction<string, bool> _openFolderInteraction;

    private DownloadModel _downloadModel;
    private DownloadState _downloadState = DownloadState.Stopped;
    private ProgressReporter _progressReporter;
    private CancellationTokenSource _tokenSource;
    private CancellationTokenSource _autoResumeTokenSource;

    private string _projectName = "Fetching project data...";
    private double _progressValue;
    private long _progressMax;
    private string _locationText;
    private bool _isDownloadButtonEnabled;
    private bool _includeLightViewer;
    private StatusMessage _status = StatusMessage.Empty;

    public string ProjectName
    {
        get => _projectName;
        set => this.RaiseAndSetIfChanged(ref _projectName, value);
    }

    public string LightViewerTooltip => "Includes LightViewer desktop application for offline project viewing. Can be delivered to end-users outside of your organization";

    public double ProgressValue
    {
        get => _progressValue;
        set => this.RaiseAndSetIfChanged(ref _progressValue, value);
    }

    public long ProgressMax
    {
        get => _progressMax;
        set => this.RaiseAndSetIfChanged(ref _progressMax, value);
    }

    public StatusMessage Status
    {
        get => _status;
        set => this.RaiseAndSetIfChanged(ref _status, value);
    }

    public string LocationText
    {
        get => _locationText;
        set
        {
            this.RaiseAndSetIfChanged(ref _locationText, value);

            DownloadState = _progressFileManager.Exists(_locationText)
                ? DownloadState.Paused
                : DownloadState.Stopped;
        }
    }

    public bool IsDownloadButtonEnabled
    {
        get => _isDownloadButtonEnabled;
        set => this.RaiseAndSetIfChanged(ref _isDownloadButtonEnabled, value);
    }

    public bool IncludeLightViewer
    {
        get => _includeLightViewer;
        set => this.RaiseAndSetIfChanged(ref _includeLightViewer, value);
    }

    public bool IsChangeLocationEnabled => DownloadState == DownloadState.Stopped;

    public string DownloadButtonText => GetDownloadButtonText();

    public ICommand ChangePathCommand { get; }

    public Window ParentWindow { get; set; }

    public Interaction<string, Uri[]> SelectPathInteraction => _selectPathInteraction;

    public Interaction<string, bool> OpenFolderInteraction => _openFolderInteraction;

    private DownloadState DownloadState
    {
        get => _downloadState;
        set
        {
            this.RaiseAndSetIfChanged(ref _downloadState, value);
            this.RaisePropertyChanged(nameof(DownloadButtonText));
            this.RaisePropertyChanged(nameof(IsDownloadButtonEnabled));
            this.RaisePropertyChanged(nameof(IsChangeLocationEnabled));
        }
    }

    private string ProjectDownloadPath
    {
        get => IncludeLightViewer
            ? Path.Combine(LocationText, "Projects", _downloadModel?.ProjectData?.ProjectName?.ToValidFolderAndFileName() ?? "Default")
            : LocationText;
    }

    public DownloadViewModel(IScreen hostScreen)
    {
        HostScreen = hostScreen;
        _selectPathInteraction = new Interaction<string, Uri[]>();
        _openFolderInteraction = new Interaction<string, bool>();
        ChangePathCommand = ReactiveCommand.CreateFromTask(SelectPath);
    }

    public async Task Download()
    {
        try
        {
            if (ParentWindow is null)
            {
                SetStatus("Parent window is null. Please report this problem", StatusSeverity.Error);
                return;
            }

            await PrepareForDownload(_downloadModel.ProjectData);
        }
        catch (Exception ex)
        {
            ShowError(ex.Message);
            Logger.Log("download", ex.ToString());
#if DEBUG
            SetStatus("Error: " + ex.Message);
#endif
        }
    }

    public async Task GetProjectInfo()
    {
        try
        {
            _downloadModel = await ProjectService.GetModelAsync();
        }
        catch (Exception)
        {
        }

        if (_downloadModel is null || _downloadModel.ProjectData is null)
        {
            ProjectName = "Project data loading failed";
            return;
        }

        if (_downloadModel.ProjectData.IsAllowedToDownload is false)
        {
            SetStatus("Project cannot be downloaded. Please contact company administrator.", StatusSeverity.Error);
            return;
        }
        else
        {
            SetStatus("", StatusSeverity.Info);
        }

        _downloadModel.StorageFiles = _downloadModel.StorageFiles.Where(x => StorageService.CanBeIncluded(x.RelativePath));
        ProgressMax = _downloadModel.StorageFiles.Sum(x => x.Size);

        ProjectName = _downloadModel.ProjectData.ProjectName + $" ({ProgressMax.ToSizeString()})";
        LocationText = Path.Combine(PersistentSettings.Instance.DownloadDirectory, _downloadModel.ProjectData.ProjectName.ToValidFolderAndFileName());

        // Retrieve progress and update status
        var progressState = GetProjectDownloadProgress();
        IncludeLightViewer = _progressFileManager.Exists(LocationText)
            ? progressState.IncludeLightViewer
            : State.IncludeLightViewer;

        IsDownloadButtonEnabled = true;
    }

    private async Task SelectPath()
    {
        var selectedPath = await _selectPathInteraction.Handle(PersistentSettings.Instance.DownloadDirectory);

        var uri = selectedPath?.FirstOrDefault();
        var path = uri?.IsAbsoluteUri ?? false
            ? uri?.LocalPath ?? ""
            : uri?.OriginalString ?? "";

        if (!string.IsNullOrEmpty(path) && _downloadModel != null)
        {
            PersistentSettings.Instance.DownloadDirectory = path;
            PersistentSettings.Instance.SaveSettings();

            // update
            LocationText = Path.Combine(path, _downloadModel.ProjectData.ProjectName.ToValidFolderAndFileName());
            GetProjectDownloadProgress();
        }
    }

    private string GetDownloadButtonText()
    {
        return DownloadState switch
        {
            DownloadState.Stopped => "START",
            DownloadState.InProgress => "PAUSE",
            DownloadState.Paused => "RESUME",
            DownloadState.Completed => "OPEN",
            _ => "START",
        };
    }

    private ProgressState GetProjectDownloadProgress()
    {
        if (!_progressFileManager.Exists(LocationText))
        {
            return new ProgressState();
        }

        var progressState = _progressFileManager.TryRead(LocationText);
        ProgressValue = progressState.ProgressValue;
        SetStatus("Paused", StatusSeverity.Warning);
        return progressState;
    }

    private async Task PrepareForDownload(ProjectData projectData)
    {
        IsDownloadButtonEnabled = true;

        string blockedMessage = GetDownloadBlockedMessage(projectData);
        if (blockedMessage is not null)
        {
            if (projectData.IsAllowedToDownload is false)
            {
                IsDownloadButtonEnabled = false;
                SetStatus(blockedMessage, StatusSeverity.Error);
            }
            else
            {
                SetStatus(blockedMessage, StatusSeverity.Warning);
            }
            return;
        }

        ProgressState progressState;
        if (_progressFileManager.Exists(LocationText))
        {
            // existing download
            progressState = GetProjectDownloadProgress();
        }
        else
        {
            // new download
            progressState = new ProgressState()
            {
                IncludeLightViewer = IncludeLightViewer
            };
            if (Directory.Exists(LocationText))
            {
                var result = await MessageBoxManager.GetMessageBoxStandard("Override files", "Project already exists, do you want to override?", ButtonEnum.YesNo)
                    .ShowWindowDialogAsync(ParentWindow);
                if (result is not ButtonResult.Yes)
                {
                    SetStatus("");
                    return;
                }

                StorageService.BackupDB(LocationText);
                StorageService.ClearPreviousFiles(LocationText);
                progressState.Override = true;
            }
            else
            {
                Directory.CreateDirectory(LocationText);
            }

            _progressFileManager.Write(LocationText, progressState);
        }

        if (!Directory.Exists(ProjectDownloadPath))
        {
            Directory.CreateDirectory(ProjectDownloadPath);
        }

        DownloadState = DownloadState.InProgress;
        _progressReporter = new ProgressReporter(() => ProgressMax, (text, value) =>
        {
            SetStatus(text);
            ProgressValue = value;
        });
        _tokenSource = new CancellationTokenSource();
        IsDownloadButtonEnabled = true;

        await DownloadInternal(progressState);
    }

    private async Task DownloadInternal(ProgressState progressState)
    {
        var files = _downloadModel.StorageFiles;
        var storageFilesOrdered = files
            .OrderBy(x => x.RelativePath)
            .ToList();

        if (IncludeLightViewer)
        {
            var model = _downloadModel;
            var (isSuccess, lightViewerFiles) = await LightViewerService.PrepareAsync(LocationText, model.ProjectData.CompanyId, model.ProjectData.ProjectId, msg =>
                SetStatus(msg));

            if (!isSuccess)
            {
                ShowError("Failed to prepare LightViewer data");
                return;
            }

            foreach (var x in lightViewerFiles)
            {
                ProgressMax += x.Size;
                storageFilesOrdered.Insert(0, x);
            }
        }

        var notFinishedFiles = StorageService.GetUnfinishedFiles(ProjectDownloadPath)
            .Union(StorageService.GetUnfinishedFiles(LocationText))
            .Distinct()
            .ToList();
        var addFiles = new List<StorageFile>();
        if (progressState.CurrentFile is not null && storageFilesOrdered.Any(x => x.RelativePath == progressState.CurrentFile))
        {
            storageFilesOrdered = storageFilesOrdered
                .SkipWhile(x =>
                {
                    if (notFinishedFiles.Any(f => f == StorageService.GetValidPath(x.RelativePath)))
                    {
                        addFiles.Add(x); // preserve not finished (other versions) for post processing
                    }
                    else
                    {
                        _progressReporter.Report(x.RelativePath, x.Size); // update progress UI
                    }
                    return x.RelativePath != progressState.CurrentFile;
                })
                .Skip(1)
                .ToList();
        }

        storageFilesOrdered.InsertRange(0, addFiles);
        storageFilesOrdered = storageFilesOrdered
            .DistinctBy(x => x.RelativePath.ToLower()) // makes unique (on second run and later due to not finished files addFiles)
            .ToList();

        if (!StorageService.IsEnoughDiskSpace(storageFilesOrdered.Sum(x => x.Size), LocationText))
        {
            await MessageBoxManager.GetMessageBoxStandard("Insufficient space", "There is not enough space to download project. Select different location or remove unneeded files and try again",
                ButtonEnum.Ok)
                .ShowWindowDialogAsync(ParentWindow);
            ShowError("Insufficient space");
            return;
        }

        var downloader = new BatchDownloader(LocationText, ProjectDownloadPath, _progressReporter, _progressFileManager, _tokenSource.Token);
        var (downloadErrorMessage, shouldTriggerAutoResume) = await downloader.DownloadAsync(storageFilesOrdered, progressState);

        if (_tokenSource.Token.IsCancellationRequested) // when user stops, do not show error even if there was a download error
        {
            DownloadState = DownloadState.Paused;
            SetStatus("Paused", StatusSeverity.Warning);
            IsDownloadButtonEnabled = true;
            return;
        }

        if (downloadErrorMessage is not null && shouldTriggerAutoResume)
        {
            await CountdownAndRetry();
            return;
        }
        else if (downloadErrorMessage is not null)
        {
            ShowError(downloadErrorMessage);
            return;
        }

        // remove progress file on completed
        SetStatus("Completing...", StatusSeverity.Info);
        IsDownloadButtonEnabled = false;
        _progressFileManager.Delete(LocationText);

        // clear downloaded zip files
        StorageService.ClearToolFiles(LocationText, storageFilesOrdered);

        IsDownloadButtonEnabled = true;
        DownloadState = DownloadState.Completed;
        SetStatus("Download complete", StatusSeverity.Success);
        ProgressValue = ProgressMax;

        // report to db
        await ProjectService.LogDownloaded();
    }

    private void SetStatus(string text, StatusSeverity severity = StatusSeverity.Info)
    {
        Status = new StatusMessage(text, severity);
    }

    private void ShowError(string text)
    {
        DownloadState = DownloadState.Paused;
        SetStatus(text, StatusSeverity.Error);
        IsDownloadButtonEnabled = true;
    }

    private async Task CountdownAndRetry()
    {
        // countdown UI can be cancellled
        var autoResumeCountdownCts = new CancellationTokenSource();
        try
        {
            _autoResumeTokenSource = autoResumeCountdownCts;

            DownloadState = DownloadState.Paused;
            IsDownloadButtonEnabled = true;

            var retryDelay = TimeSpan.FromMinutes(15); // auto retry after 15 min if connection fails
            var endTime = DateTime.Now + retryDelay;
            while (DateTime.Now < endTime && !autoResumeCountdownCts.Token.IsCancellationRequested)
            {
                var remaining = endTime - DateTime.Now;
                SetStatus($"Download failed due to connection issues. Retrying in {(int)remaining.TotalMinutes:D2}:{remaining.Seconds:D2}", StatusSeverity.Warning);

                try
                {
                    await Task.Delay(TimeSpan.FromSeconds(1), autoResumeCountdownCts.Token);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
            }

            _autoResumeTokenSource = null;
            if (!autoResumeCountdownCts.Token.IsCancellationRequested)
            {
                await Download();
            }
        }
        finally
        {
            autoResumeCountdownCts?.Dispose();
        }
    }

    private static string GetDownloadBlockedMessage(ProjectData projectData)
    {
        if (!projectData.IsAllowedToDownload)
        {
            return "Project cannot be downloaded. Please contact company administrator.";
        }
        else if (projectData.IsUpgrading)
        {
            return "Project is now being upgraded. Please try again later.";
        }
        else if (projectData.IsBeingRenamed)
        {
            return "Project is being renamed. Please try again later.";
        }
        else if (projectData.IsCreatingInspectionsFromVideos)
        {
            return "Inspections from video creation is ongoing for the project. Please try again later.";
        }
        else
        {
            return null;
        }
    }
}
