using Valvaria.Project.VxProjectBase.ModelProvider;

namespace Valvaria.Project.VxProjectBase.TableProvider;

/// <summary>
/// Table providers of the project's two databases, which share one physical database.
/// </summary>
public interface IDatabaseTableProviderWrapper
{
    IDatabaseModelTableProvider UserTableProvider { get; }

    IDatabaseModelTableProvider MetaTableProvider { get; }
}
