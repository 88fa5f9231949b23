/*
 * Data access contract for global meta records: operators, equipments, participants, work groups
 * and work processes. Each kind has a getter that takes the property names to load, a delete by a
 * set of ids, and an update of one id with a dictionary of modifications.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkGroup;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess;
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    public interface IViewModelDataProvider
    {
        /// <summary>
        /// Usage checks exist only for equipments and operators; each takes a set of ids and
        /// returns one Boolean.
        /// </summary>
        bool AreEquipmentsUsedInProject(IEnumerable<Guid> ids);
        bool AreOperatorsUsedInProject(IEnumerable<Guid> ids);

        IList<OperatorRowModel> GetOperators(IEnumerable<string> propertyNames);
        void DeleteGlobalOperators(IEnumerable<Guid> ids);
        void UpdateGlobalOperator(Guid id, Dictionary<string, object> modifications);
        
        IList<EquipmentRowModel> GetEquipments(IEnumerable<string> propertyNames);
        void DeleteGlobalEquipments(IEnumerable<Guid> ids);
        void UpdateGlobalEquipment(Guid id, Dictionary<string, object> modifications);

        IList<ParticipantRowModel> GetParticipants(IEnumerable<string> propertyNames);
        void DeleteGlobalParticipants(IEnumerable<Guid> ids);
        void UpdateGlobalParticipant(Guid id, Dictionary<string, object> modifications);
        /// <summary>
        /// Participants are the only kind with a default setter.
        /// </summary>
        void SetDefaultGlobalParticipant(Guid participantId);

        IList<WorkGroupRowModel> GetWorkGroups(IEnumerable<string> propertyNames);
        void DeleteGlobalWorkGroups(IEnumerable<Guid> ids);
        void UpdateGlobalWorkGroup(Guid id, Dictionary<string, object> modifications);

        IList<WorkProcessRowModel> GetWorkProcesss(IEnumerable<string> propertyNames);
        void DeleteGlobalWorkProcesss(IEnumerable<Guid> ids);
        void UpdateGlobalWorkProcess(Guid id, Dictionary<string, object> modifications);
 
        /// <summary>
        /// Generic lookup that returns one entity object of type T matching the predicate.
        /// </summary>
        T GetGlobalMetaEntityObject<T>(Func<T, bool> predicate) where T : EntityObject;
    }
}
