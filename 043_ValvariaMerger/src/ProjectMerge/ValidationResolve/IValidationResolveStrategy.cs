/*
 * Internal contracts for resolving a merge conflict against a database table.
 */
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve;

/// <summary>
/// CanHandle lets a caller pick a strategy for a conflict before calling ResolveConflictAsync.
/// </summary>
internal interface IValidationResolveStrategy
{
	/// <summary>
	/// Solve the conflict
	/// </summary>
	Task ResolveConflictAsync(
		MergerConfiguration configuration,
		DatabaseWrapper database,
		TableModel tableModel,
		IConflict conflict,
		CancellationToken token);
	
	/// <summary>
	/// Returns whether conflict is within selected class
	/// </summary>
	bool CanHandle(IConflict conflict);
}

/// <summary>
/// Typed variant: it takes the concrete conflict type directly and has no CanHandle check.
/// </summary>
internal interface IValidationResolveStrategy<TConflict> where TConflict : IConflict
{
	Task ResolveConflictAsync(
		MergerConfiguration configuration,
		DatabaseWrapper database,
		TableModel tableModel,
		TConflict conflict,
		CancellationToken token);
}
