/*
 * Picks the resolution type for a conflict on the SECTION or NODE table by comparing the shapes of
 * the conflicting assets. ExecuteAsync stores the result of GetResolutionTypeAsync on the context.
 * That method loads each item's shape and checks its geometry kind. It then takes a precision from
 * the coordinate system found by GetCoordindateSystemAsync and reduces each shape to its flattened
 * end vertices for AreShapesSimilar. If every pair of shapes is similar the result is AssetCopy,
 * otherwise MaxConflictKey, and a missing shape, wrong kind, missing precision or missing vertices
 * gives AddOnlyKey.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using LorlaRel.NDK;
using Valvaria.Merger.Geometry.Interfaces;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Handler
{
    class ShapeResolutionAutoResolver(
        IShapeWKTService shapeService,
        IProjectUnitService projectUnitService,
        IAssetShapeProvider assetShapeProvider,
        IProjectCoordinateSystemService projectCoordinateService) : IAutoResolver
    {
        private readonly IShapeWKTService _shapeService = shapeService;
        private readonly IProjectUnitService _projectUnitService = projectUnitService;
        private readonly IAssetShapeProvider _assetShapeProvider = assetShapeProvider;
        private readonly IProjectCoordinateSystemService _projectCoordinateService = projectCoordinateService;

        public async Task ExecuteAsync(ResolvingContext context, CancellationToken cancellationToken)
        {
            context.ResolutionType = await GetResolutionTypeAsync(context, cancellationToken);
        }

        private async Task<ResolutionType> GetResolutionTypeAsync(ResolvingContext context, CancellationToken cancellationToken)
        {
            var conflictItems = context.ValidationConflict?.Conflict?.ConflictItems;
            // With fewer than two items there is nothing to compare, so the input is rejected with
            // an exception instead of a resolution type.
            if (conflictItems == null || conflictItems.Count < 2)
            {
                throw new ArgumentException("Invalid conflict items");
            }

            if (context.TableName != "SECTION" && context.TableName != "NODE")
            {
                throw new ArgumentException("ShapeResolutionAutoResolver can only handle SECTION and NODE tables");
            }

            var itemArray = context.ValidationConflict.Conflict.ConflictItems;
            var assetShapes = await _assetShapeProvider.GetAssetShapesAsync(itemArray, context.RelevantProjects, context.TableName, cancellationToken);
            var shapes = assetShapes.Select(shape => _shapeService.GetShapeWKT(shape, context.Logger)).ToList();

            if (shapes.Any(s => s == null))
            {
                return ResolutionType.AddOnlyKey;
            }
            // SECTION shapes must all be line strings; the null-forgiving s! holds because shapes
            // with a null entry have already returned above.
            if (context.TableName == "SECTION" && !shapes.All(s => s!.WKTType == WKTType.LineString))
            {
                return ResolutionType.AddOnlyKey;
            }
            if (context.TableName == "NODE")
            {
                // NODE shapes must all implement INodePointRetrievable, otherwise only the key is
                // added.
                if (!shapes.All(s => s is INodePointRetrievable))
                {
                    return ResolutionType.AddOnlyKey;
                }
            }

            var projectCS = await GetCoordindateSystemAsync(context.RelevantProjects, context.SolvingContext, cancellationToken);
            var precision = _projectUnitService.GetPrecision(projectCS, context.Logger);
            // A null precision leaves no tolerance for the similarity check, so the key-only
            // resolution is used.
            if (precision == null)
            {
                return ResolutionType.AddOnlyKey;
            }

            var shapesPoints = shapes
                .Select(s =>
                {
                    // Only end vertices take part in the comparison, each flattened by
                    // FlattenPoint; a shape whose vertex list comes back null sends the whole
                    // conflict to AddOnlyKey below.
                    var endVertices = _shapeService.GetShapeEndVertices(s!);
                    return endVertices?.Select(p => _shapeService.FlattenPoint(p));
                })
                .ToList();

            if (shapesPoints.Any(s => s == null))
            {
                return ResolutionType.AddOnlyKey;
            }

            return AreShapesSimilar(shapesPoints!, precision.Value) ? ResolutionType.AssetCopy : ResolutionType.MaxConflictKey;
        }

        private bool AreShapesSimilar(List<IEnumerable<Point3D>?> shapesPoints, double precision)
        {
            // Each shape is paired only with those after it, so for shapes A, B, C the pairs are
            // (A,B), (A,C), (B,C) and each pair is checked once; All stops at the first dissimilar
            // pair.
            return shapesPoints
                .SelectMany((x, i) => shapesPoints.Skip(i + 1).Select(y => (x, y)))
                .All(pair => _shapeService.AreSimilar(pair.x!, pair.y!, precision));
        }

        private async Task<DRAROVEL_CSCoordinateSystem?> GetCoordindateSystemAsync(IEnumerable<IValvariaProject> projects, SolvingContext solvingContext, CancellationToken cancellationToken)
        {
            // A coordinate-system conflict in the request that has no matching resolution leaves
            // the system unknown, so null is returned and the caller falls back to AddOnlyKey.
            var coordinateConflict = solvingContext.RequestConflicts.FirstOrDefault(c => c.ConflictSolvingTypes.Contains(SolvingType.ProjectSystemCoordinate));
            var resolutionConflict = solvingContext.ValidationResolutions.FirstOrDefault(c => c.ConflictSolvingTypes.Contains(SolvingType.ProjectSystemCoordinate));
            if (coordinateConflict != null && resolutionConflict == null)
            {
                return null;
            }

            int selectedItemIndex;
            // With no resolution or no selected index, the single coordinate system shared by all
            // the projects is used instead.
            if (resolutionConflict?.SelectedItemIndex is not int index)
            {
                return await _projectCoordinateService.GetSingleSharedCoordinateSystemAsync(projects, cancellationToken);
            }
            else
            {
                selectedItemIndex = index;
            }

            // The selected item's project name is matched to a project's short name ignoring case,
            // and that project's coordinate system is returned.
            var selectedConflictItem = resolutionConflict.Conflict.ConflictItems.ElementAtOrDefault(selectedItemIndex);
            var selectedProjectName = selectedConflictItem.GetProjectName();
            var selectedProject = projects
                .FirstOrDefault(p => p.UserDatabase.Address.ShortName.Equals(selectedProjectName, StringComparison.OrdinalIgnoreCase));

            return await _projectCoordinateService.GetProjectCoordindateAsync(selectedProject, cancellationToken);
        }
    }
}
