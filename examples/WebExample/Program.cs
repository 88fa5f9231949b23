using System;
using Web.CommonModels;
using Web.CommonModels.Helpers;

// Shows the portal helpers: a worker correlation id, the short code of a client's user agent, and a project file link.
// Usage: dotnet run --project examples/WebExample ["user agent"]
var userAgent = args.Length > 0 ? args[0] : "ValvaRiaVX/10.2 (Windows NT 10.0)";

Console.WriteLine("Import worker correlation id: " + CorrelationIdHelper.GenerateCorrelationId(WorkerType.ImportWorker));
Console.WriteLine("Web correlation id:           " + CorrelationIdHelper.GenerateWebCorrelationId(UserAgentPrefixResolver.GetPrefix(userAgent)));
Console.WriteLine($"User agent '{userAgent}' -> {UserAgentPrefixResolver.GetPrefix(userAgent) ?? "(no code)"}");
Console.WriteLine("Project file link: " + Const.Route.ApiStorage.GenerateProjectFileUrl("https://portal.example/", Guid.NewGuid(), "Media/Section 1.mp4"));
