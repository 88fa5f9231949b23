/*
 * Supplies SQLite type names: datetime for dates, plain nvarchar for unbounded text, nvarchar(n)
 * otherwise.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb;

public class SqliteTypeProvider : IDbTypeProvider
{
    public string DateTimeTypeName => "datetime";

    public string MaxLengthTextTypeName => "nvarchar";

    public string GetStringTypeName(int maxLength) => $"nvarchar({maxLength})";
}
