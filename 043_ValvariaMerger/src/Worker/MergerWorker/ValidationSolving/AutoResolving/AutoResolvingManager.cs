/*
 * Runs an ordered list of auto-resolvers against one validation conflict and turns what they
 * decide into a resolution. ResolveAsync builds one ResolvingContext, which every resolver reads
 * and writes in turn. A resolver records its decision by setting IsResolved, ResolutionType and,
 * for some, SelectedItemIndex on that context. After the loop, the final state of the context
 * becomes an AutoResolvingResult, or null when nothing usable was decided or a resolver failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger;
using ProjectMergeConflict = Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving
{
    public class AutoResolvingManager : IAutoResolvingManager
    {
        private readonly IProjectProviderService _projectProviderService;
        public AutoResolvingManager(IProjectProviderService projectProviderService)
        {
           _projectProviderService = projectProviderService;
        }

        public Task<AutoResolvingResult> ResolveAsync(IReadOnlyList<IAutoResolver> resolversCollection, ValidationConflict validationConflict, SolvingContext solvingContext, CancellationToken cancellationToken)
        {
            return ExecuteHandlerAsync(resolversCollection, CreateAutoResolvingContext(validationConflict, solvingContext), cancellationToken);
        }

        private async Task<AutoResolvingResult?> ExecuteHandlerAsync(
            IReadOnlyList<IAutoResolver> resolversCollection,
            ResolvingContext context, 
            CancellationToken cancellationToken)
        {
            // Order matters: once a resolver has set IsResolved, the later ones are skipped. The
            // exception is any ItemOrderAutoResolver, which still runs and can overwrite
            // SelectedItemIndex.
            foreach (var resolver in resolversCollection)
            {
                try
                {
                    if(!context.IsResolved || resolver is Resolvers.ItemOrderAutoResolver)
                        await resolver.ExecuteAsync(context,cancellationToken);
                    
                }
                catch(OperationCanceledException ex) when(cancellationToken.IsCancellationRequested)
                {
                    // Only a cancellation of this call's own token is logged and rethrown; an
                    // OperationCanceledException from any other source falls to the general
                    // handler below.
                    context.Logger?.Error(nameof(ExecuteHandlerAsync), ex,$"AutoResolvingManager: Operation canceled while handling conflict with resolver {resolver.GetType().Name}");
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure abandons the whole conflict: the remaining resolvers do
                    // not run, and null is returned instead of a partial result.
                    context.Logger?.Error(nameof(ExecuteHandlerAsync),ex, $"AutoResolvingManager: Error occurred while handling conflict with resolver {resolver.GetType().Name}");
                    return null;
                }
            }

            return CreateResolutionItem(context);
        }

        private ResolvingContext CreateAutoResolvingContext(ValidationConflict validationConflict, SolvingContext solvingContext)
        {
            // RelevantProjects is materialized once here, so every resolver sees the same list
            // without querying the provider again.
            return new ResolvingContext
            {
                SolvingContext = solvingContext,
                ValidationConflict = validationConflict,
                RelevantProjects = _projectProviderService.GetRelevantProjects(validationConflict, solvingContext).ToList(),
                TableName = validationConflict.Conflict.TableName,
                Logger = solvingContext.Logger
            };
        }

        private AutoResolvingResult? CreateResolutionItem(ResolvingContext resolvingContext)
        {
            var resolutionType = resolvingContext.ResolutionType;
            var conflict = resolvingContext.ValidationConflict.Conflict;

            // No result is produced when no resolver chose a type, when the type is Unknown, or
            // when no conflict item still has the Default item resolution type, for example after
            // every item has been switched to another item type.
            if (resolutionType is null || resolutionType == ProjectMergeConflict.ResolutionType.Unknown || !conflict.ConflictItems.Any(i => i.ResolutionType == ProjectMergeConflict.ItemResolutionType.Default))
            {
                return null;
            }

            var validResolution = new ValidationResolution
            {
                Conflict = resolvingContext.ValidationConflict.Conflict,
                ConflictSolvingTypes = resolvingContext.ValidationConflict.ConflictSolvingTypes,
                ResolutionType = resolutionType.Value,
                SelectedItemIndex = resolvingContext.SelectedItemIndex
            };

            return new AutoResolvingResult (resolvingContext.ValidationConflict, validResolution);
        }
    }
}
