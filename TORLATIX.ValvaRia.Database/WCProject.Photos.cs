/*
 * Copies a photo into the project's Media folder under a name made from the observation's key and
 * the slot, then adds a media row for it and saves that row at once. Node observations (NODOBS)
 * get a NODOBSMM row; every other observation gets a SECOBSMM row.
 */
using System;
using System.IO;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Database
{
	public partial class WCProject
	{
		/// <summary>
		/// Copies a photo into the project's Media folder and adds it to the observation's media as the
		/// given slot ("PI1", "PI2"…), saved at once.
		/// </summary>
		public void SaveNewPhoto(IObservation observation, string photoFile, string mediaType)
		{
			string folder = Path.Combine(ProjectPath, "Media");
			System.IO.Directory.CreateDirectory(folder);
			// For example, slot "PI1" and a .jpg photo give "<key as 32 hex digits>_PI1.jpg". The
			// same observation and slot always give the same name, so the copy below overwrites an
			// earlier photo of that slot.
			string fileName = observation.OBS_PK.ToString("N") + "_" + mediaType + Path.GetExtension(photoFile);
			File.Copy(photoFile, Path.Combine(folder, fileName), true);
			UserDatabase.ExecuteAction(context =>
			{
				if (observation is NODOBS)
				{
					NODOBSMM media = ObjectCreator.New<NODOBSMM>(true);
					media.OMM_Observation_FK = observation.OBS_PK;
					media.OMM_Type = mediaType;
					// Stores "Media", the folder's name inside ProjectPath, rather than its full
					// path.
					media.OMM_FilePath = "Media";
					media.OMM_FileName = fileName;
					media.OMM_CreationDate = DateTime.Now;
					context.NODOBSMM.AddObject(media);
				}
				else
				{
					SECOBSMM media = ObjectCreator.New<SECOBSMM>(true);
					media.OMM_Observation_FK = observation.OBS_PK;
					media.OMM_Type = mediaType;
					media.OMM_FilePath = "Media";
					media.OMM_FileName = fileName;
					media.OMM_CreationDate = DateTime.Now;
					context.SECOBSMM.AddObject(media);
				}
				// Saves here inside the action, so the new row does not wait for a later Commit.
				context.SaveChanges();
			});
		}
	}
}
