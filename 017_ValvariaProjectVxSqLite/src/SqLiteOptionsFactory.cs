/*
 * Produces EF Core options that bind each of the three project context types to an existing SQLite
 * connection. Each method either extends the builder it is given or starts a new one, calls
 * UseSqlite with the connection, and returns the built options.
 */
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqLite;

internal class SqLiteOptionsFactory : IDbContextOptionsFactory
{
    public DbContextOptions CreateProjectSingleDbOptions(DbConnection connection, DbContextOptionsBuilder<ProjectSingleDbContext>? options = null)
    {
        // A builder passed in by the caller keeps its earlier configuration and is mutated here,
        // so the same builder also reflects the SQLite setup afterwards.
        options ??= new DbContextOptionsBuilder<ProjectSingleDbContext>();
        options.UseSqlite(connection);

        return options.Options;
    }

    public DbContextOptions CreateMetaDbOptions(DbConnection connection, DbContextOptionsBuilder<MetaDbContext>? options = null)
    {
        options ??= new DbContextOptionsBuilder<MetaDbContext>();
        options.UseSqlite(connection);

        return options.Options;
    }

    public DbContextOptions CreateUserDbOptions(DbConnection connection, DbContextOptionsBuilder<UserDbContext>? options = null)
    {
        options ??= new DbContextOptionsBuilder<UserDbContext>();
        options.UseSqlite(connection);

        return options.Options;
    }
}
