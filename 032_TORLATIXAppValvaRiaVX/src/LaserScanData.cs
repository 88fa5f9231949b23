using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// What the laser scan reads of the project: the active form's object and inspection, the laser
	/// scans of observations (media rows of type LSC, pointing at the clip's index file), the
	/// inspections of an object, the direction of an inspection and the video folders.
	/// </summary>
	public static class LaserScanData
	{
		/// <summary>Media type of an observation's laser scan (as DeleteMediaService lists it).</summary>
		public const string LaserScanMediaType = "LSC";

		extension(FormBase form)
		{
			/// <summary>The section or node of the form's current row; null while none is selected.</summary>
			public EntityObject CurrentMainObject => form.Model switch
			{
				IBaseObjectModel model => model.BaseObject as EntityObject,
				SectionModel section => form.Project.UserDatabase.ExecuteFunc(context => context.SECTION.FirstOrDefault(s => s.OBJ_PK == section.SectionId)),
				_ => null,
			};

			/// <summary>The inspection chosen for the current row; null while none is.</summary>
			public IObjectInspection CurrentInspection => form.Model switch
			{
				IBaseObjectModel model => model.CurrentInspection,
				SectionModel section => form.Project.UserDatabase.ExecuteFunc(context => context.SECINSP.FirstOrDefault(i => i.INS_PK == section.InspectionId)),
				_ => null,
			};
		}

		extension(IObjectInspection inspection)
		{
			/// <summary>The direction of the inspection (values of TORLATIX.Data.Enums.InspectionDir).</summary>
			public int? INS_InspectionDir => (inspection as SECINSP)?.INS_InspectionDir ?? (inspection as NODINSP)?.INS_InspectionDir;
		}

		extension(IMainSewerObject mainObject)
		{
			/// <summary>The section's or node's inspections not deleted, oldest first.</summary>
			public IEnumerable<IObjectInspection> Inspections =>
				WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => mainObject is NODE
					? context.NODINSP.Where(i => i.INS_Node_FK == mainObject.OBJ_PK && i.INS_Deleted == null).OrderBy(i => i.INS_StartDate).ToList().Cast<IObjectInspection>().ToList()
					: context.SECINSP.Where(i => i.INS_Section_FK == mainObject.OBJ_PK && i.INS_Deleted == null).OrderBy(i => i.INS_StartDate).ToList().Cast<IObjectInspection>().ToList());
		}

		extension(SECOBS observation)
		{
			/// <summary>
			/// The observation has a laser scan. Set to false, its laser scans are marked deleted; a laser
			/// scan is added with WCProject.SaveNewLaserScan.
			/// </summary>
			public bool V_OBS_LaserScan
			{
				get => WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
					context.SECOBSMM.Any(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == LaserScanMediaType && m.OMM_Deleted == null));
				set
				{
					if (value)
						return;
					UserDatabase database = WCProject.CurrentProject.UserDatabase;
					database.ExecuteAction(context =>
					{
						foreach (var scan in context.SECOBSMM.Where(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == LaserScanMediaType && m.OMM_Deleted == null).ToList())
							scan.OMM_Deleted = DateTime.Now;
					});
					database.Commit();
				}
			}
		}

		extension(NODOBS observation)
		{
			/// <summary>As SECOBS.V_OBS_LaserScan, for a node observation.</summary>
			public bool V_OBS_LaserScan
			{
				get => WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
					context.NODOBSMM.Any(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == LaserScanMediaType && m.OMM_Deleted == null));
				set
				{
					if (value)
						return;
					UserDatabase database = WCProject.CurrentProject.UserDatabase;
					database.ExecuteAction(context =>
					{
						foreach (var scan in context.NODOBSMM.Where(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == LaserScanMediaType && m.OMM_Deleted == null).ToList())
							scan.OMM_Deleted = DateTime.Now;
					});
					database.Commit();
				}
			}
		}

		extension(ProjectDirectory directory)
		{
			/// <summary>The folder of the section (pipe) videos.</summary>
			public string VideoSecPath => Path.Combine(directory.ProjectPath, "Video", "Sec");

			/// <summary>The folder of the node (manhole) videos.</summary>
			public string VideoNodPath => Path.Combine(directory.ProjectPath, "Video", "Nod");
		}

		extension(WCProject project)
		{
			/// <summary>
			/// Adds a laser scan to the observation (SECOBS or NODOBS): a media row of type LSC for the
			/// clip's index file, numbered after the observation's other media.
			/// </summary>
			public void SaveNewLaserScan(EntityObject observation, string indexFile)
			{
				string folder = Path.GetDirectoryName(indexFile);
				string name = Path.GetFileName(indexFile);
				project.UserDatabase.ExecuteAction(context =>
				{
					if (observation is SECOBS sectionObservation)
					{
						int count = context.SECOBSMM.Count(m => m.OMM_Observation_FK == sectionObservation.OBS_PK);
						context.SECOBSMM.AddObject(new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = sectionObservation.OBS_PK, OMM_Type = LaserScanMediaType, OMM_Key = (count + 1).ToString(), OMM_FilePath = folder, OMM_FileName = name, OMM_CreationDate = DateTime.Now });
					}
					else if (observation is NODOBS nodeObservation)
					{
						int count = context.NODOBSMM.Count(m => m.OMM_Observation_FK == nodeObservation.OBS_PK);
						context.NODOBSMM.AddObject(new NODOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = nodeObservation.OBS_PK, OMM_Type = LaserScanMediaType, OMM_Key = (count + 1).ToString(), OMM_FilePath = folder, OMM_FileName = name, OMM_CreationDate = DateTime.Now });
					}
				});
				project.UserDatabase.Commit();
			}
		}
	}
}
