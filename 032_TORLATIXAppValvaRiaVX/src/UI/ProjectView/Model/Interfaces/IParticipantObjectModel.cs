using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant;
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for participants.
    /// </summary>
    internal interface IParticipantObjectModel
    {
        /// <summary>
        /// Each participant type code gets its own binding list; the same code is passed to create
        /// and refresh.
        /// </summary>
        WCv2GridModelBindingList<ParticipantRowModel> GetParticipantBinding(string participantTypeCode);

        IEnumerable<GridColumnInfo> GetParticipantColumnsInfo(bool edit);

        /// <summary>
        /// The code sets which participant list the new row belongs to.
        /// </summary>
        ParticipantRowModel CreateNewParticipant(string participantTypeCode);

        void RefreshParticipants(string participantTypeCode);

        /// <summary>
        /// !! Only needed when there are different logics for working with global and local participants !!
        /// </summary>
        /// <param name="id">ID of the participant</param>
        /// <returns>the participant</returns>
        PARTICIPANT GetGlobalParticipantEntityObject(Guid id);
    }
}
