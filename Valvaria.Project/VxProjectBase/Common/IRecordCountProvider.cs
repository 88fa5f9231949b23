using Valvaria.Project.Connection;
using Valvaria.Project.Database;

namespace Valvaria.Project.VxProjectBase.Common;

public interface IRecordCountProvider
{
    /// <summary>
    /// Rows per table of the database; with onlyNonEmpty, tables without rows are left out.
    /// </summary>
    IReadOnlyList<TableRecordCountInfo> GetRecordsCount(IDatabaseAddress databaseAddress, bool onlyNonEmpty);

    /// <summary>
    /// Rows of the SECTION table with the given object type.
    /// </summary>
    long GetSectionRecordsCount(IDatabaseAddress databaseAddress, string objectType);
}
