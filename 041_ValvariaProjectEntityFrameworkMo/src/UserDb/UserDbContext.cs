/*
 * Context for the user database only, extending the generated context and fixing shared column
 * types after the generated model is built. Disposal closes the underlying connection before base
 * disposal.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.Helpers;

namespace Valvaria.Project.EntityFrameworkModel.UserDb;

public class UserDbContext(
    DbContextOptions options, IDbTypeProvider dbTypeProvider)
    : UserDbContextGenerated(options, dbTypeProvider)
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // The base call runs first, so these column types are applied after the generated
        // configuration.
        base.OnModelCreating(modelBuilder);
        modelBuilder.UpdateColumnType<Guid>("UNIQUEIDENTIFIER");
        // _dbTypeProvider is inherited from UserDbContextGenerated.
        modelBuilder.UpdateColumnType<DateTime>(_dbTypeProvider.DateTimeTypeName);
        modelBuilder.UpdateColumnType<long>("BIGINT");
        modelBuilder.UpdateColumnType<int>("INT");
        modelBuilder.UpdateColumnType<bool>("bit");
    }

    public override void Dispose()
    {
        // A database that cannot be reached skips closing the connection.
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
