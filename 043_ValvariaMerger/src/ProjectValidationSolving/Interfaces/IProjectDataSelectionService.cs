/*
 * Asynchronously builds, from the merge configuration, a map from string table keys to sets of
 * selected Guid ids; each set holds no duplicates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IProjectDataSelectionService
{
    Task<Dictionary<string, HashSet<Guid>>> GetTablesSelectedIdsAsync(MergerConfiguration configuration, CancellationToken token);
}
