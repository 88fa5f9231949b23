using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ImportProcess
{
    /// <summary>
    /// The progress of copying folders of a known total size: each copied file's length moves the
    /// notification on by its share of the total.
    /// </summary>
    internal class DirectoryProgress
    {
        private readonly ProgressNotification _progress;
        private readonly long _totalSize;
        private long _copied;

        public DirectoryProgress(ProgressNotification progress, long totalSize)
        {
            _progress = progress;
            _totalSize = totalSize;
        }

        /// <summary>Called after each copied file with its name and length.</summary>
        public void CopyProgressDirectory(string fileName, long length)
        {
            _copied += length;
            float percent = _totalSize <= 0 ? 100f : Math.Min(100f, _copied * 100f / _totalSize);
            _progress.ProgressStep(percent, fileName);
        }
    }
}
