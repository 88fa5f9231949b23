/*
 * Supplies SQL Server type names: datetime2 with millisecond precision, nvarchar(max) for
 * unbounded text, nvarchar(n) otherwise.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb;

public class SqlServerTypeProvider : IDbTypeProvider
{
    public string DateTimeTypeName => "datetime2(3)";

    public string MaxLengthTextTypeName => "nvarchar(max)";

    public string GetStringTypeName(int maxLength) => $"nvarchar({maxLength})";
}
