namespace TORLATIX.Core.Logs;

/// <summary>
/// The program area a log entry comes from; each component writes its own log file.
/// </summary>
public enum VXComponent
{
	VXGeneral,
	Api,
	AdminSchemaProtocol,
	Cleverscan,
	Environment,
	GeoSensor,
	INSPECTION,
	LaserScanDataExchange,
	Logic,
	LogicGeoSensor,
	Manholes,
	Measurement,
	Measurement3D,
	MeasurementViews,
	NodeEditor,
	OBSERVATIONS,
	ObservationWindow,
	Productivity,
	TestTool,
	UI,
	ValvaRia,
	ValvaRiaApp,
	ValvaRiaDraw,
	ValvaRiaMain,
	ValvaRiaVXLib,
	Video,
	VideoHardware,
	VX_APP_30001,
	VX_Map_and_3D,
	VXPackageCore,
}
