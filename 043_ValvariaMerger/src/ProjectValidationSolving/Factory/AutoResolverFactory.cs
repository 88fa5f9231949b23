/*
 * Builds the ordered list of auto-resolver mappings, each pairing a chain of resolvers with a
 * predicate over the set of solving types present. CreateAutoResolveMappings constructs the
 * concrete data and shape providers and hands them to CreateMappings, which takes provider
 * interfaces so they can be supplied from outside. Several resolver instances, including one
 * conflict item selector, are shared across mappings rather than built per mapping.
 * CreateInspectionReferenceResolvers returns a standalone list holding only the inspection
 * reference mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valvaria.Merger.Geometry.Interfaces;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Common;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Worker.MergerWorker.ValidationSolving.AutoResolving.Handler;
using Worker.MergerWorker.ValidationSolving.AutoResolving.Provider;
using Worker.MergerWorker.ValidationSolving.AutoResolving.Resolvers;

namespace Valvaria.Merger.ProjectValidationSolving.Factory;

public class AutoResolverFactory
{
    /// <summary>
    /// Only the shape provider depends on the passed project provider service; the section
    /// reference and inspection length providers are created without arguments.
    /// </summary>
    public IReadOnlyList<AutoResolverMapping> CreateAutoResolveMappings(IShapeWKTService shapeService, IProjectUnitService projectUnitService,
        IProjectCoordinateSystemService coordinateSystemService, IProjectProviderService projectProviderService)
    {
        var sectionReferenceDataProvider = new SectionReferenceDataProvider();
        var inspectionLengthDataProvider = new AssetInspectionLengthDataProvider();
        var assetShapeProvider = new AssetShapeProvider(projectProviderService);

        return CreateMappings(sectionReferenceDataProvider, inspectionLengthDataProvider, shapeService, projectUnitService, coordinateSystemService,
            assetShapeProvider);
    }

    public IReadOnlyList<AutoResolverMapping> CreateMappings(ISectionReferenceDataProvider sectionReferenceDataProvider,
        IAssetInspectionLengthDataProvider inspectionLengthDataProvider, IShapeWKTService shapeService,
        IProjectUnitService projectUnitService,
        IProjectCoordinateSystemService coordinateSystemService, IAssetShapeProvider assetShapeProvider)
    {
        // One selector instance is shared by every item-order resolver and by the inspection
        // reference resolver built below.
        var projectOrderConflictItemSelector = new ProjectOrderConflictItemSelector();

        var sectionReferenceResolver = new SectionReferenceResolver(sectionReferenceDataProvider);
        var inspectionLengthAutoResolver = new InspectionLengthAutoResolver(inspectionLengthDataProvider);
        var shapeResolutionAutoResolver = new ShapeResolutionAutoResolver(shapeService, projectUnitService, assetShapeProvider, coordinateSystemService);
        // Descending order with AddOnlyKey resolution; this one instance is reused by the section
        // reference mapping and the node type/key mapping, while the coordinate system mapping
        // builds its own Ascending instance with SingletonTableResolution.
        var itemOrderAutoResolver = new ItemOrderAutoResolver(OrderingType.Descending, projectOrderConflictItemSelector, ResolutionType.AddOnlyKey);

        // Three of the predicates require exactly one solving type; the node type/key predicate
        // instead accepts any set containing SectionNodeType or SectionNodeKey unless it also
        // contains ProjectSystemCoordinate or SectionNodeInspectionReference, so {SectionNodeKey,
        // SectionReference} matches it while {SectionNodeKey, SectionNodeInspectionReference}
        // matches none of the four.
        return
        [
            // Resolve the project coordinate system:
            new AutoResolverMapping(
                [new ItemOrderAutoResolver(OrderingType.Ascending, projectOrderConflictItemSelector, ResolutionType.SingletonTableResolution)],
                solvingTypes => solvingTypes.Count() == 1 && solvingTypes.Single() == SolvingType.ProjectSystemCoordinate),

            // Set section references:
            new AutoResolverMapping([sectionReferenceResolver, itemOrderAutoResolver],
                solvingTypes => solvingTypes.Count() == 1 && solvingTypes.Single() == SolvingType.SectionReference),

            // Resolve section node type and key conflicts:
            new AutoResolverMapping([sectionReferenceResolver, inspectionLengthAutoResolver,
                shapeResolutionAutoResolver, itemOrderAutoResolver], solvingTypes => (solvingTypes.Contains(SolvingType.SectionNodeType)
                    || solvingTypes.Contains(SolvingType.SectionNodeKey))
                && !solvingTypes.Contains(SolvingType.ProjectSystemCoordinate)
                && !solvingTypes.Contains(SolvingType.SectionNodeInspectionReference)),

            // Set inspection references:
            new AutoResolverMapping(
                [new InspectionReferenceAutoResolver(projectOrderConflictItemSelector)],
                            solvingTypes => solvingTypes.Count() == 1 && solvingTypes.Single() == SolvingType.SectionNodeInspectionReference),
        ];
    }

    /// <summary>
    /// Builds its own selector instead of sharing the one used in CreateMappings.
    /// </summary>
    public IReadOnlyList<AutoResolverMapping> CreateInspectionReferenceResolvers()
    {
        return
        [
            new AutoResolverMapping([new InspectionReferenceAutoResolver(new ProjectOrderConflictItemSelector())],
                solvingTypes => solvingTypes.Count() == 1 && solvingTypes.Single() == SolvingType.SectionNodeInspectionReference)
        ];
    }
}
