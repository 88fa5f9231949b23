// TEMPORARY verification shims, to be deleted
namespace Valvaria.Merger.ProjectPostMerge {
 public class TemplateUpdater : Valvaria.Merger.IPostMergeAction { public System.Threading.Tasks.Task PerformActionAsync(Valvaria.Merger.Configuration.MergerConfiguration c, System.Threading.CancellationToken t) => System.Threading.Tasks.Task.CompletedTask; }
 public class ProjectIdUpdater : TemplateUpdater {}
 public class ProjectDocumentReferenceUpdater : TemplateUpdater {}
}
