using System;
using System.Linq;
using TORLATIX.LaserScan.Reporting;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Reporting.Base
{
	/// <summary>
	/// The laser-scan report of a section (or a node) inspection: its print settings from the
	/// project and its template, and the contractor of the inspection's job.
	/// </summary>
	public class LaserScanReport
	{
		private readonly ReportObjectAndInspection m_objectAndInspection;
		private readonly SECTION m_section;
		private PrintSettings m_printSettings;

		public LaserScanReport(ReportObjectAndInspection objectAndInspection, SECTION section)
		{
			m_objectAndInspection = objectAndInspection;
			m_section = section;
		}

		/// <summary>Drops the print settings read so far; the next call reads them again.</summary>
		public void ClearCacheReporting()
		{
			m_printSettings = null;
		}

		/// <summary>The print settings of the current project with its section (or node) template.</summary>
		public PrintSettings getPrintSettings()
		{
			WCProject project = WCProject.CurrentProject;
			return m_printSettings ?? (m_printSettings = new PrintSettings(project, m_section != null ? project?.CurrentTemplateSection : project?.CurrentTemplateNode));
		}

		/// <summary>
		/// Fills contractor with the contractor participant ("CON") of the job: name, address,
		/// phone, e-mail, web site and logo. Without a job or contractor nothing changes.
		/// </summary>
		public void addToValueList(IContractor contractor, Guid jobId)
		{
			WCProject project = WCProject.CurrentProject;
			if (project == null || jobId == Guid.Empty)
				return;
			Guid? participantId = project.UserDatabase.ExecuteFunc(context =>
				context.JOBPX.FirstOrDefault(j => j.JPX_Type == "CON" && j.JPX_Job_FK == jobId)?.JPX_Participant_REF);
			if (participantId == null || project.MetaDatabase == null)
				return;
			PARTICIPANT participant = project.MetaDatabase.ExecuteFunc(context => context.PARTICIPANT.FirstOrDefault(p => p.P_PK == participantId.Value));
			if (participant == null)
				return;
			contractor.CompanyName = participant.P_Name1;
			contractor.StreetAndNO = participant.P_Address1;
			contractor.PLZ_City = string.Join(" ", new[] { participant.P_ZipCode, participant.P_City }.Where(s => !string.IsNullOrEmpty(s)));
			contractor.TelNumber = participant.P_Phone;
			contractor.Email = participant.P_Email;
			contractor.WebLink = participant.P_WebLink;
			contractor.LogoFile = participant.P_LogoFile;
		}
	}
}
