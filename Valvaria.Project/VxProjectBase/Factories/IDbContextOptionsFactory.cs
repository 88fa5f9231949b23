using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.VxProjectBase.Factories;

/// <summary>
/// Options for the project's EF contexts on a given connection; a given builder keeps its settings.
/// </summary>
public interface IDbContextOptionsFactory
{
    DbContextOptions CreateProjectSingleDbOptions(DbConnection connection, DbContextOptionsBuilder<ProjectSingleDbContext>? options = null);

    DbContextOptions CreateMetaDbOptions(DbConnection connection, DbContextOptionsBuilder<MetaDbContext>? options = null);

    DbContextOptions CreateUserDbOptions(DbConnection connection, DbContextOptionsBuilder<UserDbContext>? options = null);
}
