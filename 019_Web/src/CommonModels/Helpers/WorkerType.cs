/*
 * Lists the kinds of background worker. Members take implicit values 0 through 13 in declaration
 * order, so inserting or reordering a member shifts every later value.
 */
namespace Web.CommonModels.Helpers
{
    public enum WorkerType
    {
        ImportWorker,
        ExportWorker,
        MediaRenamingWorker,
        MergerWorker,
        ReportingWorker,
        NotificationWorker,
        GisWorker,
        MetadataWorker,
        ProjectCreationWorker,
        PublishWorker,
        ScoringWorker,
        ValidationWorker,
        PictureConverterWorker,
        TranscodingWorker
    }
}
