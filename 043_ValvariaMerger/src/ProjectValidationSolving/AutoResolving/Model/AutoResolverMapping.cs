/*
 * Pairs an optional list of auto-resolvers with a predicate that decides, from a set of solving
 * types, whether they apply.
 */
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;

public record AutoResolverMapping(
        IReadOnlyList<IAutoResolver>? Resolvers, 
        Func<IEnumerable<SolvingType>, bool> CanSolveFunc
    );
