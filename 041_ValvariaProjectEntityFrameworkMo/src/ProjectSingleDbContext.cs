/*
 * Builds one EF Core context whose model combines the user and meta generated property
 * configurations, both driven by an injected IDbTypeProvider. Shared column types for Guid,
 * DateTime, long, int and bool are set after that, with the DateTime type taken from the provider.
 * Disposal closes the underlying connection before base disposal.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.Helpers;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel;

public class ProjectSingleDbContext(DbContextOptions options
    , IDbTypeProvider dbTypeProvider) : DbContext(options)
{
    /// <summary>
    /// A null provider fails at construction, before OnModelCreating can use it.
    /// </summary>
    private readonly IDbTypeProvider _dbTypeProvider =
        dbTypeProvider ?? throw new ArgumentNullException(nameof(dbTypeProvider));

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        UserDbContextGenerated.ConfigureProperties(modelBuilder, _dbTypeProvider);
        MetaDbContextGenerated.ConfigureProperties(modelBuilder, _dbTypeProvider);
        base.OnModelCreating(modelBuilder);
        // These adjustments run after the generated configurations and the base call.
        modelBuilder.ConfigureMaxStringColumns(_dbTypeProvider);
        modelBuilder.UpdateColumnType<Guid>("UNIQUEIDENTIFIER");
        modelBuilder.UpdateColumnType<DateTime>(_dbTypeProvider.DateTimeTypeName);
        modelBuilder.UpdateColumnType<long>("BIGINT");
        modelBuilder.UpdateColumnType<int>("INT");
        modelBuilder.UpdateColumnType<bool>("bit");
    }

    public override void Dispose()
    {
        // CanConnect attempts a connection, so an unreachable database skips the explicit close.
        if (Database?.CanConnect() == true)
        {
            var dbConnection = Database.GetDbConnection();
            if (dbConnection != null)
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }

        base.Dispose();
    }
}
