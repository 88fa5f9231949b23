/*
 * Wraps a database type for display in a picker: Caption, and ToString through it, give a readable
 * name for MS SQL and an empty string for every other type.
 */
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Features.Common;

internal class DatabaseTypeViewModel
{
	public DatabaseType ServerType { get; }

	public string Caption
	{
		get
		{
			if (ServerType != DatabaseType.MsSql)
			{
				return string.Empty;
			}
			return "Microsoft SQL Server";
		}
	}

	public DatabaseTypeViewModel(DatabaseType serverType)
	{
		ServerType = serverType;
	}

	public override string ToString()
	{
		return Caption;
	}
}
