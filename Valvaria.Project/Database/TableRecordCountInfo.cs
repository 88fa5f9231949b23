/*
 * Pairs a table's name with the number of rows it holds.
 */
namespace Valvaria.Project.Database;

public record TableRecordCountInfo(string TableName, long RecordCount);
