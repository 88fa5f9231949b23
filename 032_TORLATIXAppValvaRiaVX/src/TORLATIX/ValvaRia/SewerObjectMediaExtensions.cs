using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>What the documents panel reads of a section or node and sets on an observation.</summary>
	public static class SewerObjectMediaExtensions
	{
		extension(IMainSewerObject mainObject)
		{
			/// <summary>Node for a manhole, Section for a pipe section.</summary>
			public ObjectType Type => mainObject is NODE ? ObjectType.Node : ObjectType.Section;

			/// <summary>The object's key (its name in the project).</summary>
			public string OBJ_Key => (mainObject as SECTION)?.OBJ_Key ?? (mainObject as NODE)?.OBJ_Key;
		}

		extension(IObservation observation)
		{
			/// <summary>The observation's first-picture flag (SECOBS/NODOBS.V_OBS_Picture1).</summary>
			public bool V_OBS_Picture1
			{
				get => observation is SECOBS s ? s.V_OBS_Picture1 : observation is NODOBS n && n.V_OBS_Picture1;
				set
				{
					if (observation is SECOBS s) s.V_OBS_Picture1 = value;
					else if (observation is NODOBS n) n.V_OBS_Picture1 = value;
				}
			}

			/// <summary>The observation's second-picture flag (SECOBS/NODOBS.V_OBS_Picture2).</summary>
			public bool V_OBS_Picture2
			{
				get => observation is SECOBS s ? s.V_OBS_Picture2 : observation is NODOBS n && n.V_OBS_Picture2;
				set
				{
					if (observation is SECOBS s) s.V_OBS_Picture2 = value;
					else if (observation is NODOBS n) n.V_OBS_Picture2 = value;
				}
			}
		}
	}
}
