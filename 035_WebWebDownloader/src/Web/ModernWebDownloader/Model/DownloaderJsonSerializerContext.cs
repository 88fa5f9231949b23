namespace Web.ModernWebDownloader.Model
{
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<string, string>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Web.WebDownloader.Model.FilesModel))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.IEnumerable<global::Web.WebDownloader.Model.StorageFile>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Web.WebDownloader.Model.ProgressState))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Web.WebDownloader.Model.ProjectData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Web.WebDownloader.Code.SettingsObject))]
    internal partial class DownloaderJsonSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
