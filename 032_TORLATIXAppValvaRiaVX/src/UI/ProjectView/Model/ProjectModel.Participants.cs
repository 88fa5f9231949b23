using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    public partial class ProjectModel
    {
        private Dictionary<string, PARTICIPANT> _defaultProjectParticipants;

        /// <summary>
        /// The project's default participant of each participant type (P_Type → participant), read
        /// from the open project's meta database when first asked for after it was reset.
        /// </summary>
        public Dictionary<string, PARTICIPANT> DefaultProjectParticipants
        {
            get
            {
                if (_defaultProjectParticipants == null && WCProject.CurrentProject != null)
                {
                    _defaultProjectParticipants = WCProject.CurrentProject.UserDatabase.MetaDatabase.ExecuteFunc(context =>
                        context.PARTICIPANT.Where(p => p.P_IsDefault == true && p.P_Deleted == null).ToList())
                        .GroupBy(p => p.P_Type ?? string.Empty).ToDictionary(g => g.Key, g => g.First());
                }
                return _defaultProjectParticipants;
            }
        }

        /// <summary>Sets the default participants; null makes the next read take them from the project again.</summary>
        public void SetDefaultProjectParticipants(Dictionary<string, PARTICIPANT> participants)
        {
            _defaultProjectParticipants = participants;
        }
    }
}
