/*
 * Returns a new SqliteTypeProvider each time a type provider is requested.
 */
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqLite;

internal class SqliteTypeProviderFactory : IDbTypeProviderFactory
{
    public IDbTypeProvider CreateTypeProvider() => new SqliteTypeProvider();
}
