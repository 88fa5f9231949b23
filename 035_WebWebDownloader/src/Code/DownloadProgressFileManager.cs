/*
 * Stores a ProgressState as JSON in a file named ".downloading" directly under a download root, so
 * that progress can be read back later. Reads never throw: a missing, unreadable or unparsable
 * file yields a default ProgressState. Concurrent callers should use WriteThreadSafe, which passes
 * every write from one instance through a single lock.
 */
using System.Text.Json;
using Web.ModernWebDownloader.Model;
using Web.WebDownloader.Model;

namespace Web.WebDownloader.Code
{
    internal class DownloadProgressFileManager
    {
        private readonly Lock _lock = new();

        public string GetFilePath(string rootDownloadPath) => Path.Combine(rootDownloadPath, ".downloading");

        public bool Exists(string rootDownloadPath) => File.Exists(GetFilePath(rootDownloadPath));

        public ProgressState TryRead(string rootDownloadPath)
        {
            var downloadProgressFilePath = GetFilePath(rootDownloadPath);

            if (!File.Exists(downloadProgressFilePath))
                return new ProgressState();

            try
            {
                var json = File.ReadAllText(downloadProgressFilePath);
                // The null-coalescing fallback covers a file whose JSON content is the literal
                // null, which deserializes without error but gives no object.
                return JsonSerializer.Deserialize<ProgressState>(json, DownloaderJsonSerializerContext.Default.ProgressState) ?? new ProgressState();
            }
            catch
            {
                return new ProgressState();
            }
        }

        public void Write(string rootDownloadPath, ProgressState progressState)
        {
            var json = JsonSerializer.Serialize(progressState, DownloaderJsonSerializerContext.Default.ProgressState);

            File.WriteAllText(GetFilePath(rootDownloadPath), json);
        }

        /// <summary>
        /// The lock belongs to this instance, so it only orders writers sharing the same manager;
        /// TryRead, Write and Delete take no lock.
        /// </summary>
        public void WriteThreadSafe(string rootDownloadPath, ProgressState progressState)
        {
            using (_lock.EnterScope())
            {
                Write(rootDownloadPath, progressState);
            }
        }

        public void Delete(string rootDownloadPath) => File.Delete(GetFilePath(rootDownloadPath));
    }
}
