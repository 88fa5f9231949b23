using Microsoft.EntityFrameworkCore;
using Valvaria.Project.Connection;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ModelProvider;

namespace Valvaria.Project.VxProjectBase.TableProvider;

/// <summary>
/// Takes the user and meta table names from the EF models of the user and meta contexts.
/// </summary>
public class DatabaseTableProviderWrapper(
    IValvariaDbConnectionFactory connectionFactory,
    IDbContextOptionsFactory optionsFactory,
    IDbTypeProviderFactory typeProviderFactory) : IDatabaseTableProviderWrapper
{
    /// <summary>
    /// Each read of this property gives a new provider. Each GetTables call opens its own
    /// connection and context and disposes both before returning.
    /// </summary>
    public IDatabaseModelTableProvider UserTableProvider => new ContextTableProvider(address =>
    {
        using var connection = connectionFactory.CreateConnection(address);
        using var context = new UserDbContext(optionsFactory.CreateUserDbOptions(connection), typeProviderFactory.CreateTypeProvider());
        return GetTableNames(context);
    });

    public IDatabaseModelTableProvider MetaTableProvider => new ContextTableProvider(address =>
    {
        using var connection = connectionFactory.CreateConnection(address);
        using var context = new MetaDbContext(optionsFactory.CreateMetaDbOptions(connection), typeProviderFactory.CreateTypeProvider());
        return GetTableNames(context);
    });

    private static IReadOnlyList<string> GetTableNames(DbContext context) =>
        context.Model.GetEntityTypes().Select(e => e.GetTableName()).OfType<string>().Distinct().ToList();

    private class ContextTableProvider(Func<IDatabaseAddress, IReadOnlyList<string>> getTables) : IDatabaseModelTableProvider
    {
        public IReadOnlyList<string> GetTables(IDatabaseAddress databaseAddress) => getTables(databaseAddress);
    }
}
