/*
 * Converts values between template and column units for each field, and supplies labels, option
 * lists and stored-value lookups for the node object type and connection type. ConnectionTypeField
 * tells which node field holds the connection type.
 */
namespace ValvaRia.Measurement3D.Interfaces
{
	public interface ITemplateProvider
	{
		string GetTemplateUnit();

		string GetColumnUnit(string fieldName);

		double ConvertToTemplateUnit(double val, string field);

		double ConvertToColumnUnit(double val, string field);

		string NodeObjTypeFieldLabel { get; }

		string NodeConnectionTypeFieldLabel { get; }

		string[] NodeObjTypeAvailableOptions();

		string[] NodeConnectionTypeAvailableOptions();

		string GetNodeObjTypeValueForUserValue(string userValue);

		string GetNodeConnectionTypeValueForUserValue(string userValue);

		ConnectionTypeField ConnectionTypeField { get; }
	}

	public enum ConnectionTypeField
	{
		OBJ_ConnectionType,
		OBJ_NodeType
	}
}
