/*
 * Supplies database-specific column type names for configuring entity properties.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb;

public interface IDbTypeProvider
{
    string DateTimeTypeName { get; }

    string MaxLengthTextTypeName { get; }

    string GetStringTypeName(int maxLength);
}
