using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC
{
	/// <summary>The logo files of a meta database's participants (P_LogoFile, a path or a file beside the database).</summary>
	public class ParticipantLogo
	{
		private readonly MetaDatabase _metaDatabase;

		public ParticipantLogo(MetaDatabase metaDatabase)
		{
			_metaDatabase = metaDatabase;
		}

		/// <summary>
		/// Copies the participant's logo file into the project's logo folder (made when missing),
		/// replacing a file of the same name; a participant without a logo file that exists copies nothing.
		/// </summary>
		public void CopyLocalSingleParticipantLogoToMiscLogoFolder(PARTICIPANT participant, string miscLogoPath)
		{
			string logo = GetLogoFile(participant);
			if (logo == null)
			{
				return;
			}

			Directory.CreateDirectory(miscLogoPath);
			File.Copy(logo, Path.Combine(miscLogoPath, Path.GetFileName(logo)), true);
		}

		/// <summary>
		/// Copies the logo files of all participants of the meta database into the project's logo
		/// folder; with copyOnlyIfParticipantsLogoFileDoesNotExist a file already there is kept.
		/// </summary>
		public void CopyLocalParticipantsLogosToMiscLogoFolder(string miscLogoPath, bool copyOnlyIfParticipantsLogoFileDoesNotExist)
		{
			if (_metaDatabase == null)
			{
				return;
			}

			foreach (PARTICIPANT participant in _metaDatabase.ExecuteFunc(context => context.PARTICIPANT.ToList()))
			{
				string logo = GetLogoFile(participant);
				if (logo != null && !(copyOnlyIfParticipantsLogoFileDoesNotExist && File.Exists(Path.Combine(miscLogoPath, Path.GetFileName(logo)))))
				{
					CopyLocalSingleParticipantLogoToMiscLogoFolder(participant, miscLogoPath);
				}
			}
		}

		/// <summary>Deletes the copies of these participants' logos from the project's logo folder.</summary>
		public void RemoveLocalManyParticipantsLogos(List<PARTICIPANT> participants, string miscLogoPath)
		{
			foreach (PARTICIPANT participant in participants.Where(p => !string.IsNullOrWhiteSpace(p.P_LogoFile)))
			{
				string copy = Path.Combine(miscLogoPath, Path.GetFileName(participant.P_LogoFile));
				if (File.Exists(copy))
				{
					File.Delete(copy);
				}
			}
		}

		private string GetLogoFile(PARTICIPANT participant)
		{
			if (string.IsNullOrWhiteSpace(participant?.P_LogoFile))
			{
				return null;
			}

			string file = participant.P_LogoFile;
			string databaseFile = _metaDatabase?.Connector.FileName;
			if (!Path.IsPathRooted(file) && databaseFile != null)
			{
				file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(databaseFile)), file);
			}

			return File.Exists(file) ? file : null;
		}
	}
}
