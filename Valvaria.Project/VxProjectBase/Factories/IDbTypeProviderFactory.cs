/*
 * Declares a factory whose single method returns an IDbTypeProvider.
 */
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.VxProjectBase.Factories;

public interface IDbTypeProviderFactory
{
    IDbTypeProvider CreateTypeProvider();
}
