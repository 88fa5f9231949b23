/*
 * Collects download progress per file and reports the running total together with a transfer
 * speed. Each report stores the latest byte count for its file, and the callback fires at most
 * about once per second.
 */
using System.Collections.Concurrent;

namespace Web.WebDownloader.Code
{
    internal class ProgressReporter
    {
        private readonly ConcurrentDictionary<string, long> _progressDictionary;
        private readonly Func<long> _fileSizeAccessor;
        private readonly Action<string, long> _progressCallback;

        private double _lastProgress;
        private DateTime _lastUpdateTime;

        public ProgressReporter(Func<long> fileSizeAccessor, Action<string, long> progressCallback)
        {
            _fileSizeAccessor = fileSizeAccessor;
            _progressCallback = progressCallback;

            _progressDictionary = new ConcurrentDictionary<string, long>();
            _lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// The total is summed over every file on each call, so the cost grows with the number of
        /// files reported.
        /// </summary>
        public long TotalProgress => _progressDictionary.Sum(x => x.Value);

        public void Report(string fileRelativePath, long bytesTransferred)
        {
            // The value is the file's cumulative byte count and replaces the earlier one, so
            // repeated reports for a file are not double counted.
            _progressDictionary[fileRelativePath] = bytesTransferred;

            var progress = TotalProgress;
            var now = DateTime.Now;
            var timeDiff = (now - _lastUpdateTime).TotalSeconds;

            // Reports that arrive less than a second after the last update only change the stored
            // counts and do not call the callback.
            if (timeDiff >= 1)
            {
                // The speed is the growth since the last update divided by the elapsed time; for
                // example, 5 MB more over 2 seconds gives 2.5 MB/s.
                var bytesSinceLastUpdate = Convert.ToInt64((progress - _lastProgress) / timeDiff);

                _lastUpdateTime = now;
                _lastProgress = progress;

                var total = _fileSizeAccessor();
                var text = $"Downloading: {progress.ToSizeString()}/{total.ToSizeString()} ({bytesSinceLastUpdate.ToSizeString()}/s)";
                _progressCallback(text, progress);
            }
        }
    }
}
