namespace ValvaRia.Spirallo2.Providers.Interfaces
{
	/// <summary>
	/// The measurement data of the open project, as the views and features use it: the project-backed
	/// ModelDataProvider or the sample-filled InMemoryDataProvider.
	/// </summary>
	public interface IModelDataProvider : ISectionMeasurementModelProvider
	{
	}
}
