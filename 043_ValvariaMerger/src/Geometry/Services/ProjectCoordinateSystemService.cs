using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorlaRel.NDK;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Geometry.Interfaces;
using Valvaria.Merger.Helper;
using Valvaria.Project;

namespace Valvaria.Merger.Geometry.Services;

public class ProjectCoordinateSystemService : IProjectCoordinateSystemService
{
    private readonly ISystemCoordinateHelper _systemCoordinateHelper;

    public ProjectCoordinateSystemService(ISystemCoordinateHelper coordinateHelper = null)
    {
        // A null argument falls back to a new SystemCoordinateHandler.
        _systemCoordinateHelper = coordinateHelper != null ? coordinateHelper : new SystemCoordinateHandler();
    }

    public async Task<DRAROVEL_CSCoordinateSystem> GetProjectCoordindateAsync(IValvariaProject project, CancellationToken token)
    {
        (string wkt, string key) = await this.GetProjectionWKTAsync(project, token);

        // The key is discarded. An empty WKT skips parsing, and a parse failure also gives null,
        // so callers cannot tell a missing value from an unreadable one.
        return string.IsNullOrEmpty(wkt) ? null : this.GetCoordinateSystem(wkt);
    }

    public async Task<DRAROVEL_CSCoordinateSystem> GetSingleSharedCoordinateSystemAsync(IEnumerable<IValvariaProject> projects, CancellationToken cancellationToken)
    {
        // All lookups run concurrently, and a failure in any of them surfaces from the await. Null
        // systems group together under a null key. Example: EPSG codes A, A and null form two
        // groups, so the result is null. Projects all on A form one group and return it. No
        // projects at all give zero groups, and the result is null.
        DRAROVEL_CSCoordinateSystem[] distinctSystems = (await Task.WhenAll(projects.Select(p => this.GetProjectCoordindateAsync(p, cancellationToken))))
                                                              .GroupBy(c => c?.EPSG)
                                                              .Select(g => g.First())
                                                              .ToArray();

        return distinctSystems.Length == 1 ? distinctSystems.Single() : null;
    }

    private async Task<(string wkt, string key)> GetProjectionWKTAsync(IValvariaProject project, CancellationToken token)
    {
        // Each call opens and disposes its own connection, so the concurrent calls from the
        // shared-system lookup never share one.
        DbConnection connection = project.UserDatabase.CreateConnection();

        try
        {
            const string sql = "SELECT PRJ_SystemCoordinate, PRJ_Key FROM PROJECT";
            var row = await project.UserDatabase.QueryAsync<(string CoordinateSystem, string Key)>(connection, sql, null, token);

            // Only the first row counts; an empty PROJECT table yields the default tuple with a
            // null WKT, which becomes a null system.
            return row.FirstOrDefault();
        }
        finally
        {
            // The finally block runs on success, on a failed query or on cancellation.
            connection?.Dispose();
        }
    }

    private DRAROVEL_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem)
    {
        try
        {
            return _systemCoordinateHelper.GetCoordinateSystem(coordinateSystem);
        }
        catch
        {
            return null;
        }
    }
}
