/*
 * Chain step that flattens the conflicts grouped by solving type in the context into one list and
 * stores a deep copy of it as the request conflicts. The copy is made by serialising to JSON and
 * deserialising back, so the stored list holds new objects and changes made to them do not reach
 * ValidationResultConflicts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Handlers;

public class RequestCreationSolverHandler(ValidationSolverHandler successor) : ValidationSolverHandler(successor)
{
    private Logger? _logger;

    protected override Task HandleInternalAsync(SolvingContext solvingContext, CancellationToken cancellationToken)
    {
        if (solvingContext?.ValidationResultConflicts == null)
        {
            throw new ArgumentNullException(nameof(solvingContext.ValidationResultConflicts));
        }

        // The logger is resolved on each call from the context's log context, so it is only set
        // once this method has started.
        _logger = Logger.Get<RequestCreationSolverHandler>(solvingContext.Configuration.LogContext);

        var conflicts = solvingContext.ValidationResultConflicts.SelectMany(v => v.Value).ToList();

        solvingContext.RequestConflicts = CopyValidationConflicts(conflicts);

        return Task.CompletedTask;
    }

    private List<ValidationConflict> CopyValidationConflicts(List<ValidationConflict> validationConflicts)
    {
        try
        {
            // JsonIgnoreCondition.Never writes null and default-valued properties too, so they
            // round-trip instead of being omitted from the copy.
            var copyOptions = new JsonSerializerOptions { DefaultIgnoreCondition = JsonIgnoreCondition.Never };

            return JsonSerializer.Deserialize<List<ValidationConflict>>(JsonSerializer.Serialize(validationConflicts, copyOptions))!;
        }
        catch (Exception)
        {
            _logger?.Error("[CopyValidationConflicts] Failed to copy validation conflicts");

            throw;
        }
    }
}
