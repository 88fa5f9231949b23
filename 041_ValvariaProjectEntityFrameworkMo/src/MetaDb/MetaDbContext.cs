using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.Helpers;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb;

/// <summary>
/// Adds fixed store types on top of the generated meta model configuration, as UserDbContext does
/// for the user model.
/// </summary>
public class MetaDbContext(
    DbContextOptions options, IDbTypeProvider dbTypeProvider)
    : MetaDbContextGenerated(options, dbTypeProvider)
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        modelBuilder.UpdateColumnType<Guid>("UNIQUEIDENTIFIER");
        modelBuilder.UpdateColumnType<DateTime>(_dbTypeProvider.DateTimeTypeName);
        modelBuilder.UpdateColumnType<long>("BIGINT");
        modelBuilder.UpdateColumnType<int>("INT");
        modelBuilder.UpdateColumnType<bool>("bit");
    }
}
