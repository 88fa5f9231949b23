namespace Valvaria.Project.VxProjectBase.Common;

public record TableRecordCountInfo(string TableName, long RecordCount);
