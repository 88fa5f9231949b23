using TORLATIX.ValvaRia.LOGIC;

namespace TORLATIX.ValvaRia.Database
{
	public partial class WCProject
	{
		/// <summary>The project follows the group ("Strang") concept of GDMS: node keys are made from group, group number and asset number.</summary>
		public bool IsStrang => StandardSpecificLogic.IsGdms(CurrentTemplateSection?.Name);
	}
}
