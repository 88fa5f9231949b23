/*
 * Contract for reading one project's coordinate system and for finding the single system that a
 * set of projects shares; ProjectCoordinateSystemService implements both.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LorlaRel.NDK;
using Valvaria.Project;

namespace Valvaria.Merger.Geometry.Interfaces;

public interface IProjectCoordinateSystemService
{
    Task<DRAROVEL_CSCoordinateSystem> GetProjectCoordindateAsync(IValvariaProject project, CancellationToken token);

    Task<DRAROVEL_CSCoordinateSystem> GetSingleSharedCoordinateSystemAsync(IEnumerable<IValvariaProject> projects, CancellationToken cancellationToken);
}
