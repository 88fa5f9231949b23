using System;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting.Base
{
	/// <summary>
	/// The object a report is made for with the inspection it shows: a section with its inspection,
	/// or a node with its inspection.
	/// </summary>
	public class ReportObjectAndInspection
	{
		public SECTION m_section;
		public SECINSP m_sectionInspection;
		public NODE m_node;
		public NODINSP m_nodeInspection;

		/// <summary>The job of the section inspection (Guid.Empty without one).</summary>
		public Guid SectionInspectionJobID => m_sectionInspection?.INS_Job_FK ?? Guid.Empty;

		/// <summary>The job of the node inspection (Guid.Empty without one).</summary>
		public Guid NodeInspectionJobID => m_nodeInspection?.INS_Job_FK ?? Guid.Empty;
	}
}
