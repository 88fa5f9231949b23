/*
 * Wraps a ProjectDocumentBrowser and passes each file operation and directory query on to it. The
 * browser can be rooted at either the documents path or the exchange path. The current browser
 * instance is the only mutable state. Switching tabs replaces that instance instead of moving the
 * existing one, so navigation always restarts at the chosen root. NavigateToItem combines the
 * directory check, the choice of which item to mark, and the directory switch into one call for
 * the form.
 */
namespace TORLATIX.App.ValvaRia.VX.FormServices;

using System;
using System.Collections.Generic;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Net;
using TORLATIX.Net.Enums;

internal class ProjectDocumentsBrowserService
{
    /// <summary>
    /// Not readonly because the tab switches replace it, so a reference taken earlier from
    /// DocumentBrowser keeps pointing at the old instance.
    /// </summary>
    private ProjectDocumentBrowser _documentBrowser;
    private readonly string _projectMiscDocuPath;
    private readonly string _projectMiscExchangePath;

    public ProjectDocumentsBrowserService(string projectMiscDocuPath, string projectMiscExchangePath)
    {
        _documentBrowser = new ProjectDocumentBrowser(projectMiscDocuPath);
        _projectMiscDocuPath = projectMiscDocuPath;
        _projectMiscExchangePath = projectMiscExchangePath;
    }

    public ProjectDocumentBrowser DocumentBrowser => _documentBrowser;

    /// <summary>
    /// Reads the static license mode only and does not depend on which tab is active.
    /// </summary>
    public bool IsLicenseValid => Net.VXKeyMode == LicMode.Project;

    public void SwitchToDocumentsTab()
    {
        // A fresh browser drops whatever current directory the previous instance held, so the view
        // starts again at the documents root.
        _documentBrowser = new ProjectDocumentBrowser(_projectMiscDocuPath);
    }

    public void SwitchToExchangeTab()
    {
        _documentBrowser = new ProjectDocumentBrowser(_projectMiscExchangePath);
    }

    public IEnumerable<FileSystemItem> GetCurrentDirectoryItems()
    {
        return _documentBrowser.GetCurrentDirectoryItems();
    }

    public void CopyFiles(
        IEnumerable<string> selectedFiles,
        Func<string, bool> userConfirmsOverwrite,
        Action<string> showError)
    {
        _documentBrowser.CopyFilesToCurrentDirectory(selectedFiles, userConfirmsOverwrite, showError);
    }

    public void DeleteItems(IEnumerable<string> selectedItems, Action<string> showError)
    {
        _documentBrowser.DeleteItems(selectedItems, showError);
    }

    public void CreateDirectory(string directoryName)
    {
        _documentBrowser.CreateDirectory(directoryName);
    }

    public void RenameItem(
        string itemName,
        string newItemName,
        Func<string, bool> userConfirmsOverwrite,
        Action<string> showError)
    {
        _documentBrowser.Rename(itemName, newItemName, userConfirmsOverwrite, showError);
    }

    public void MoveItems(
        IEnumerable<string> itemsToMove,
        string targetDirectory,
        Func<string, bool> userConfirmsOverwrite,
        Action<string> showError)
    {
        _documentBrowser.MoveItems(itemsToMove, targetDirectory, userConfirmsOverwrite, showError);
    }

    public bool IsDirectory(string itemName)
    {
        return _documentBrowser.IsDirectory(itemName);
    }

    public bool IsParentDirectoryName(string itemName)
    {
        return _documentBrowser.IsParentDirectoryName(itemName);
    }

    public string GetCurrentDirectoryName()
    {
        return _documentBrowser.GetCurrentDirectoryName();
    }

    public string GetParentDirectoryName()
    {
        return _documentBrowser.GetParentDirectoryName();
    }

    public void SwitchCurrentDirectory(string directoryName)
    {
        _documentBrowser.SwitchCurrentDirectory(directoryName);
    }

    public void OpenFileBySystem(string fileName, Action<string> showError)
    {
        _documentBrowser.OpenFileBySystem(fileName, showError);
    }

    public NavigationResult NavigateToItem(string itemName)
    {
        // Only directories are entered. For a file nothing changes, and the caller gets
        // IsDirectory false with ItemToMark left null.
        if (IsDirectory(itemName))
        {
            // Both names are read before SwitchCurrentDirectory, while they still describe the
            // directory being left. For the parent entry, the name of the directory being left is
            // kept so the caller can mark it after moving up.
            var itemToMark = IsParentDirectoryName(itemName)
                ? GetCurrentDirectoryName()
                : GetParentDirectoryName()
                ;

            SwitchCurrentDirectory(itemName);

            return new NavigationResult
            {
                IsDirectory = true,
                ItemToMark = itemToMark
            };
        }

        return new NavigationResult
        {
            IsDirectory = false
        };
    }
}

/// <summary>
/// Result of NavigateToItem. ItemToMark is set only when IsDirectory is true.
/// </summary>
internal class NavigationResult
{
    public bool IsDirectory { get; set; }
    public string ItemToMark { get; set; }
}
