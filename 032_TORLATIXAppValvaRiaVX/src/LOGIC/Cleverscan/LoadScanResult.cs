/*
 * Holds the outcome of loading a scan: a result type, and the scan path and folder name on
 * success. It also holds the required disc number for disc errors and the CleverScan start result
 * when CleverScan could not start. Instances are immutable and are made only through the static
 * factories, which use empty strings for unused text fields instead of null.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{

    class LoadScanResult
    {
        private LoadScanResult(LoadScanResultType type, 
            string fullScanPath, 
            string scanDirectoryName,
            string requiredDiscNumber, 
            CleverscanStartResult? cleverscanStartResult = null)
        {
            Type = type;
            FullScanPath = fullScanPath;
            ScanDirectoryName = scanDirectoryName;
            RequiredDiscNumber = requiredDiscNumber;
            CleverscanStartResult = cleverscanStartResult;
        }

        public static LoadScanResult Cancelled()
        {
            // A cancelled viewer start counts as a failed start; CleverscanStartResult tells that it
            // was cancelled.
            return new LoadScanResult(LoadScanResultType.FailedToStartCleverScan, string.Empty, string.Empty, string.Empty, global::TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.CleverscanStartResult.Cancelled);
        }

        public static LoadScanResult Success(string fullScanPath, string scanDirectoryName)
        {
           return new LoadScanResult(LoadScanResultType.Success, fullScanPath, scanDirectoryName, string.Empty);
        }
        
        public static LoadScanResult Error(LoadScanResultType type, string requiredDiscNumber = "")
        {
            // Success is refused here so that a success result is only made with its paths;
            // requiredDiscNumber is empty unless given.
            if (type == LoadScanResultType.Success)
            {
                throw new ArgumentException("type");
            }
            return new LoadScanResult(type, string.Empty, string.Empty, requiredDiscNumber);
        }

        /// <summary>
        /// Keeps the runner's start result, so callers can tell Error, Cancelled, a timeout, a
        /// missing executable or an unsupported version apart.
        /// </summary>
        public static LoadScanResult FailedToStartCleverScan(CleverscanStartResult cleverscanStartResult)
        {
            return new LoadScanResult(LoadScanResultType.FailedToStartCleverScan, string.Empty, string.Empty, string.Empty, cleverscanStartResult);
        }

        public LoadScanResultType Type { get; }
        /// <summary>
        /// Null for every result except those made by Cancelled and FailedToStartCleverScan.
        /// </summary>
        public CleverscanStartResult? CleverscanStartResult { get; }
        public string FullScanPath { get; }
        public string ScanDirectoryName { get; }
        public string RequiredDiscNumber { get; }
    }
}
