/*
 * Adds no members to WorkProcess, so all state and behaviour come from the base type.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Project.MasterData
{
	public class ProjectWorkProcess : WorkProcess
	{
	}
}
