/*
 * Builds short correlation ids of the form PREFIX-yyMMdd-xxxxxxxx. The date is the current UTC
 * day, and the tail is the first eight hex characters of a new GUID. Worker ids take a
 * three-letter prefix from the worker type. Web ids take a prefix from the caller, or WEB.
 */
using System;

namespace Web.CommonModels.Helpers
{
    public class CorrelationIdHelper
    {
        public static string GenerateCorrelationId(WorkerType workerType)
        {
            // A GUID's default string form begins with a group of eight hex digits before the
            // first dash, so Substring(0, 8) takes exactly that group.
            return $"{GetWorkerPrefix(workerType)}-{DateTime.UtcNow:yyMMdd}-{Guid.NewGuid().ToString().Substring(0, 8)}";
        }

        /// <summary>
        /// Correlation id for Web API responses (X-Correlation-Id).
        /// Uses a short prefix (default WEB) so we can trace which code path generated it.
        /// </summary>
        public static string GenerateWebCorrelationId(string prefix = null)
        {
            // Only null selects WEB; an empty string is used as given, so the id then starts with
            // a dash.
            var prefixToUse = prefix ?? "WEB";
            return $"{prefixToUse}-{DateTime.UtcNow:yyMMdd}-{Guid.NewGuid().ToString().Substring(0, 8)}";
        }

        private static string GetWorkerPrefix(WorkerType workerType)
        {
            // Any worker type not listed here, including enum values added later, maps to UNK
            // rather than throwing.
            return workerType switch
            {
                WorkerType.ImportWorker => "IMP",
                WorkerType.ExportWorker => "EXP",
                WorkerType.MediaRenamingWorker => "MRE",
                WorkerType.NotificationWorker => "NOT",
                WorkerType.MergerWorker => "MER",
                WorkerType.ReportingWorker => "REP",
                WorkerType.GisWorker => "GIS",
                WorkerType.MetadataWorker => "MET",
                WorkerType.ProjectCreationWorker => "PRC",
                WorkerType.PublishWorker => "PUB",
                WorkerType.ScoringWorker => "SCO",
                WorkerType.ValidationWorker => "VAL",
                WorkerType.PictureConverterWorker => "PIC",
                WorkerType.TranscodingWorker => "TRA",
                _ => "UNK" // for unknown
            };
        }
    }
}
