using System.Collections.ObjectModel;
using ValvaRia.Spirallo2.Models;
using CalveFen.Data.Model.Abstracts;

namespace ValvaRia.Spirallo2.Providers.Interfaces
{
	/// <summary>
	/// Provides the pipe measurements data.
	/// </summary>
	public interface ISectionMeasurementModelProvider
	{
		/// <summary>
		/// Observable collection, so bound views update when measurements are added, removed or
		/// restored.
		/// </summary>
		ObservableCollection<Measurement> Measurements { get; }

		Task LoadMeasurementsAsync();

		/// <summary>
		/// Creates a measurement of the given pipeline type for the section identified by
		/// sectionId.
		/// </summary>
		Task<Measurement> CreateNewMeasurementAsync(Guid sectionId, PipelineMeasurementType type);

		Task UpdateMeasurementAsync(Measurement measurement);

		Task DeleteMeasurementAsync(Measurement measurement);

		/// <summary>
		/// Puts back a removed measurement; the default index of -1 gives no explicit position.
		/// </summary>
		Task RestoreMeasurementAsync(Measurement measurement, int index = -1);

		/// <summary>
		/// Looks up the observation media primary key by file name; null means no match was found.
		/// </summary>
		Task<Guid?> FindObservationMediaPKByFileNameAsync(string fileName);

		/// <summary>
		/// Gets the FileName from tblSECOBSMM by SECOBSMM_PK
		/// </summary>
		/// <param name="secobsmmPk">The SECOBSMM_PK of the inspection media record</param>
		/// <returns>The FileName if found, otherwise null or empty string</returns>
		Task<string> GetObservationMediaFileNameAsync(string secobsmmPk);

		/// <summary>
		/// Resolves inspection video path from persisted fields with legacy fallback to observation-media lookup.
		/// </summary>
		/// <param name="measurement">The measurement model</param>
		/// <returns>Resolved video path or null/empty if not found</returns>
		Task<string> ResolveVideoFilePathAsync(Measurement measurement);

		/// <summary>
		/// Gets the full file path of the inspection video based on the specified measurement.
		/// </summary>
		/// <param name="measurement">The measurement</param>
		/// <returns>A <see cref="GetInspectionVideoPathResult"/> instance containing the full file path if found, or null if not found, and a message if an error occurred</returns>
        Task<GetInspectionVideoPathResult> GetInspectionVideoPath(Measurement measurement);
	}
}
