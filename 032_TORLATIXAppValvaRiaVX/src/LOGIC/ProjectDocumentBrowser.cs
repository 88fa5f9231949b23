using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Browses one project folder (documents or exchange) and its subfolders. Items are named
    /// relative to the current folder; below the root the listing starts with the parent entry
    /// "..". The browser never goes above its root.
    /// </summary>
    public class ProjectDocumentBrowser
    {
        private const string PARENT_DIRECTORY_NAME = "..";

        private readonly string _rootPath;
        private string _currentPath;

        public ProjectDocumentBrowser(string rootPath)
        {
            _rootPath = Path.GetFullPath(rootPath);
            _currentPath = _rootPath;
        }

        private bool IsAtRoot => string.Equals(_currentPath, _rootPath, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The parent entry (below the root), then the folders, then the files, each by name.
        /// </summary>
        public IEnumerable<FileSystemItem> GetCurrentDirectoryItems()
        {
            var items = new List<FileSystemItem>();
            if (!IsAtRoot)
                items.Add(new FileSystemItem(PARENT_DIRECTORY_NAME, FileSystemItemType.Directory));
            if (!Directory.Exists(_currentPath))
                return items;
            items.AddRange(Directory.GetDirectories(_currentPath).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                .Select(n => new FileSystemItem(n, FileSystemItemType.Directory)));
            items.AddRange(Directory.GetFiles(_currentPath).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                .Select(n => new FileSystemItem(n, FileSystemItemType.File)));
            return items;
        }

        public bool IsParentDirectoryName(string itemName) => itemName == PARENT_DIRECTORY_NAME;

        public bool IsDirectory(string itemName) => IsParentDirectoryName(itemName) || Directory.Exists(GetItemPath(itemName));

        public string GetCurrentDirectoryName() => Path.GetFileName(_currentPath);

        /// <summary>
        /// The name the parent folder has in a listing: the parent entry.
        /// </summary>
        public string GetParentDirectoryName() => PARENT_DIRECTORY_NAME;

        /// <summary>
        /// Opens a subfolder, or with the parent entry goes up one folder; at the root the parent
        /// entry leaves the browser where it is.
        /// </summary>
        public void SwitchCurrentDirectory(string directoryName)
        {
            string path = GetItemPath(directoryName);
            if (Directory.Exists(path))
                _currentPath = path;
        }

        /// <summary>
        /// Copies files from anywhere into the current folder. An existing file of the same name is
        /// overwritten only when the user confirms; failures are reported one by one.
        /// </summary>
        public void CopyFilesToCurrentDirectory(IEnumerable<string> selectedFiles, Func<string, bool> userConfirmsOverwrite, Action<string> showError)
        {
            foreach (string file in selectedFiles)
            {
                string name = Path.GetFileName(file);
                string target = Path.Combine(_currentPath, name);
                if (File.Exists(target) && !userConfirmsOverwrite(name))
                    continue;
                Try(() => File.Copy(file, target, true), showError);
            }
        }

        /// <summary>
        /// Deletes files and folders (with their content) of the current folder; the parent entry is
        /// skipped.
        /// </summary>
        public void DeleteItems(IEnumerable<string> selectedItems, Action<string> showError)
        {
            foreach (string item in selectedItems.Where(i => !IsParentDirectoryName(i)))
            {
                string path = GetItemPath(item);
                Try(() =>
                {
                    if (Directory.Exists(path))
                        Directory.Delete(path, true);
                    else
                        File.Delete(path);
                }, showError);
            }
        }

        public void CreateDirectory(string directoryName)
        {
            Directory.CreateDirectory(GetItemPath(directoryName));
        }

        public void Rename(string itemName, string newItemName, Func<string, bool> userConfirmsOverwrite, Action<string> showError)
        {
            if (itemName == newItemName || IsParentDirectoryName(itemName))
                return;
            MoveItem(GetItemPath(itemName), GetItemPath(newItemName), newItemName, userConfirmsOverwrite, showError);
        }

        /// <summary>
        /// Moves items of the current folder into one of its subfolders or, with the parent entry,
        /// one folder up.
        /// </summary>
        public void MoveItems(IEnumerable<string> itemsToMove, string targetDirectory, Func<string, bool> userConfirmsOverwrite, Action<string> showError)
        {
            string targetPath = GetItemPath(targetDirectory);
            foreach (string item in itemsToMove.Where(i => !IsParentDirectoryName(i) && i != targetDirectory))
                MoveItem(GetItemPath(item), Path.Combine(targetPath, item), item, userConfirmsOverwrite, showError);
        }

        public void OpenFileBySystem(string fileName, Action<string> showError)
        {
            Try(() => Process.Start(new ProcessStartInfo(GetItemPath(fileName)) { UseShellExecute = true }), showError);
        }

        /// <summary>
        /// An existing target is replaced only when the user confirms.
        /// </summary>
        private static void MoveItem(string sourcePath, string targetPath, string targetName, Func<string, bool> userConfirmsOverwrite, Action<string> showError)
        {
            bool targetExists = File.Exists(targetPath) || Directory.Exists(targetPath);
            if (targetExists && !userConfirmsOverwrite(targetName))
                return;
            Try(() =>
            {
                if (Directory.Exists(targetPath))
                    Directory.Delete(targetPath, true);
                else if (File.Exists(targetPath))
                    File.Delete(targetPath);
                if (Directory.Exists(sourcePath))
                    Directory.Move(sourcePath, targetPath);
                else
                    File.Move(sourcePath, targetPath);
            }, showError);
        }

        /// <summary>
        /// The full path of an item of the current folder; the parent entry stands for the parent
        /// folder, or the root itself at the root.
        /// </summary>
        private string GetItemPath(string itemName)
        {
            if (IsParentDirectoryName(itemName))
                return IsAtRoot ? _rootPath : Path.GetDirectoryName(_currentPath);
            return Path.Combine(_currentPath, itemName);
        }

        private static void Try(Action action, Action<string> showError)
        {
            try
            {
                action();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.ComponentModel.Win32Exception || ex is InvalidOperationException)
            {
                showError(ex.Message);
            }
        }
    }
}
