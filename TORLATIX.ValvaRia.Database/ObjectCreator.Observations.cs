using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public partial class ObjectCreator
	{
		/// <summary>A new observation of the inspection (its key set; added to a context by the caller).</summary>
		public SECOBS NewObservation(SECINSP inspection, bool initialize)
		{
			SECOBS observation = New<SECOBS>(initialize);
			observation.OBS_Inspection_FK = inspection.INS_PK;
			return observation;
		}

		public NODOBS NewObservation(NODINSP inspection, bool initialize)
		{
			NODOBS observation = New<NODOBS>(initialize);
			observation.OBS_Inspection_FK = inspection.INS_PK;
			return observation;
		}
	}
}
