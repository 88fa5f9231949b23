/*
 * Keeps grid binding lists for five kinds of global metadata records (equipment, operators,
 * participants, work groups and work processes) and builds new rows for them. Each single list is
 * created on first read with the list-view columns of the current template section and is then
 * filled by a refresh, which asks the data provider for the bound columns of both the list and
 * edit views. New rows start from NewLegacyEntity, which copies the defaults of a freshly created
 * EF object into a legacy model, and that model is wrapped in a global data model and a row model.
 * Participants keep one list per type code in a dictionary, take their columns from the base
 * Template, and are filled by filtering every fetched participant on its type.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Template;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Legacy;
using WCMETA = CalveFen.Data.Model.Legacy.WCMETA;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    internal class GlobalMetaModel : GlobalMetaModelBase, IEquipmentObjectModel, IOperatorObjectModel, IParticipantObjectModel, IWorkGroupObjectModel, IWorkProcessObjectModel
    {
        #region Dependencies
        /// <summary>
        /// projectModel must not be null: its Template is read for the base call before the
        /// property is set.
        /// </summary>
        public GlobalMetaModel(IBaseObjectModel projectModel, IViewModelDataProvider viewModelDataProvider)
            : base(viewModelDataProvider, projectModel.Template)
        {
            ProjectModel = projectModel;
        }

        public IBaseObjectModel ProjectModel { get; }
        #endregion

        #region Generics
        /// <summary>
        /// Builds a legacy model holding the values a new EF object starts with, so new rows show
        /// the same defaults the EF layer would give.
        /// </summary>
        public T NewLegacyEntity<T, TEF>() where T : DataModelBase, new() where TEF : EntityObject, new()
        {
            TEF newEFObject = WCProject.CurrentProject.ObjectCreator.New<TEF>(true);
            // Only properties whose names start with the prefix for this EF type are copied; other
            // members of the EF class are ignored.
            string fieldNamePrefix = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetPropertyNamePrefix(typeof(TEF).Name);
            // Properties must be both readable and writable, and null values are dropped, so
            // SetAllValues never receives a key whose value is null.
            var efPropValueDict = typeof(TEF).GetProperties()
                .Where(t => t.CanWrite && t.CanRead && t.Name.StartsWith(fieldNamePrefix))
                .Select(t => new { t.Name, Value = t.GetValue(newEFObject) })
                .Where(t => t.Value != null)
                .ToDictionary(t => t.Name, t => t.Value);

            T entity = new T();
            entity.SetAllValues(efPropValueDict);
            return entity;
        }
        #endregion

        #region IEquipmentModel metamodel based methods
        private WCv2GridModelBindingList<Equipment.EquipmentRowModel> _equipmentsBinding;
        public WCv2GridModelBindingList<Equipment.EquipmentRowModel> Equipments
        {
            get
            {
                // The field is assigned before the refresh because RefreshEquipments reads
                // Equipments again; in the other order the getter would call itself without end.
                if (_equipmentsBinding == null)
                {
                    // The binding is built with the list-view columns only; the edit-view columns
                    // are used just to choose which data to load.
                    _equipmentsBinding = new WCv2GridModelBindingList<Equipment.EquipmentRowModel>(GetEquipmentColumnsInfo());
                    RefreshEquipments();
                }
                return _equipmentsBinding;
            }
        }

        /// <summary>
        /// The returned row is not added to Equipments; the caller decides where it goes.
        /// </summary>
        public Equipment.EquipmentRowModel CreateNewEquipment()
        {
            var entity = NewLegacyEntity<WCMETA.EQUIPMENT, EQUIPMENT>();
            // Id, Name and Type come from the defaults the new legacy entity already holds.
            var dataModel = new GlobalEquipment
            {
                Id = entity.EQ_PK,
                Name = entity.EQ_Key,
                Type = entity.EQ_Type,
                LegacyEntity = entity
            };

            return new Equipment.EquipmentRowModel(dataModel, true);
        }
        
        public IEnumerable<GridColumnInfo> GetEquipmentColumnsInfo(bool edit = false)
        {
            WCTemplate template = WCProject.CurrentProject.CurrentTemplateSection;
            // A missing template section, view or column list gives an empty sequence instead of
            // null.
            return template?.GetView(edit ? TemplateViewType.EquipmentEdit : TemplateViewType.EquipmentList)
                ?.Columns?.Select(t => t.ToColumnInfo(template)) ?? Enumerable.Empty<GridColumnInfo>();
        }

        public void RefreshEquipments()
        {
            // Bound columns of the list and edit views are merged so one fetch covers both grids;
            // a column in both views is requested only once after Distinct.
            List<string> columns = GetEquipmentColumnsInfo().Select(col => col.BoundColumn).ToList();
            columns.AddRange(GetEquipmentColumnsInfo(true).Select(col => col.BoundColumn));

            var dataModels = ViewModelDataProvider.GetEquipments(columns.Distinct());
            // If this runs before Equipments was ever read, the getter creates the list and runs a
            // refresh itself, then this call fetches and replaces the rows a second time.
            Equipments.ReplaceWith(dataModels);
        }
        #endregion
        #region Meta

        private WCv2GridModelBindingList<Operator.OperatorRowModel> _operatorsBinding;
        public WCv2GridModelBindingList<Operator.OperatorRowModel> Operators
        {
            get
            {
                // Same lazy pattern as Equipments: the field is set before RefreshOperators so the
                // getter is not entered again.
                if (_operatorsBinding == null)
                {
                    _operatorsBinding = new WCv2GridModelBindingList<Operator.OperatorRowModel>(GetOperatorColumnsInfo());
                    RefreshOperators();
                }
                return _operatorsBinding;
            }
        }

        /// <summary>
        /// Id and Name come from the new entity's defaults; the row is not added to Operators.
        /// </summary>
        public Operator.OperatorRowModel CreateNewOperator()
        {
            var entity = NewLegacyEntity<WCMETA.OPERATOR, OPERATOR>();
            var dataModel = new GlobalOperator
            {
                Id = entity.OP_PK,
                Name = entity.OP_Key,
                LegacyEntity = entity
            };
            return new Operator.OperatorRowModel(dataModel, true);
        }

        public IEnumerable<GridColumnInfo> GetOperatorColumnsInfo(bool edit = false)
        {
            WCTemplate template = WCProject.CurrentProject.CurrentTemplateSection;
            return template?.GetView(edit ? TemplateViewType.OperatorEdit : TemplateViewType.OperatorList)
                ?.Columns?.Select(t => t.ToColumnInfo(template)) ?? Enumerable.Empty<GridColumnInfo>();
        }

        /// <summary>
        /// Loads the union of list and edit bound columns, as for equipment.
        /// </summary>
        public void RefreshOperators()
        {
            List<string> columns = GetOperatorColumnsInfo().Select(col => col.BoundColumn).ToList();
            columns.AddRange(GetOperatorColumnsInfo(true).Select(col => col.BoundColumn));

            var dataModels = ViewModelDataProvider.GetOperators(columns.Distinct());
            Operators.ReplaceWith(dataModels);
        }

        #endregion

        #region IParticipantModel metamodel
        /// <summary>
        /// One binding list per participant type code; null codes are stored under the empty
        /// string.
        /// </summary>
        private readonly Dictionary<string, WCv2GridModelBindingList<Participant.ParticipantRowModel>> _participantsBindings = new Dictionary<string, WCv2GridModelBindingList<Participant.ParticipantRowModel>>();

        /// <summary>
        /// Unlike the other lists, a newly created binding is not refreshed here, so it stays empty
        /// until RefreshParticipants is called for that code.
        /// </summary>
        public WCv2GridModelBindingList<Participant.ParticipantRowModel> GetParticipantBinding(string participantTypeCode)
        {
            participantTypeCode = participantTypeCode ?? string.Empty;
            if (!_participantsBindings.TryGetValue(participantTypeCode, out var binding))
            {
                binding = new WCv2GridModelBindingList<Participant.ParticipantRowModel>(GetParticipantColumnsInfo());
                _participantsBindings[participantTypeCode] = binding;
            }
            return binding;
        }

        public Participant.ParticipantRowModel CreateNewParticipant(string participantTypeCode)
        {
            var entity = NewLegacyEntity<WCMETA.PARTICIPANT, PARTICIPANT>();
            // P_Type takes the given code, or else the entity's default, or else the empty string.
            entity.P_Type = participantTypeCode ?? entity.P_Type ?? string.Empty;
            // Type is set from the argument as passed, so a null code stays null here even though
            // P_Type falls back.
            var dataModel = new GlobalParticipant
            {
                Id = entity.P_PK,
                Type = participantTypeCode,
                Name = entity.P_Key,
                LegacyEntity = entity
            };
            return new Participant.ParticipantRowModel(dataModel, true);
        }

        /// <summary>
        /// Uses the base Template from the project model, not the current project's template
        /// section used by the other lists.
        /// </summary>
        public IEnumerable<GridColumnInfo> GetParticipantColumnsInfo(bool edit = false)
        {
            return Template?.GetView(edit ? TemplateViewType.ParticipantEdit : TemplateViewType.ParticipantList)
                ?.Columns?.Select(t => t.ToColumnInfo(Template)) ?? Enumerable.Empty<GridColumnInfo>();
        }

        public void RefreshParticipants(string participantTypeCode)
        {
            participantTypeCode = participantTypeCode ?? string.Empty;
            // Union merges the column infos of both views, then Distinct keeps one entry per bound
            // column name.
            List<string> columns = GetParticipantColumnsInfo().Union(GetParticipantColumnsInfo(true)).Select(col => col.BoundColumn).Distinct().ToList();
            
            // All participants are fetched and filtered in memory; a null code was already turned
            // into the empty string, so it matches participants whose Type is the empty string.
            // DataObject is cast to GlobalParticipant, so any other type would throw.
            var dataModels = ViewModelDataProvider.GetParticipants(columns.Distinct()).Where(t => ((GlobalParticipant)t.DataObject).Type == participantTypeCode).ToList();

            // Creates the binding for this code if it does not exist yet, then replaces its rows.
            var binding = GetParticipantBinding(participantTypeCode);
            binding.ReplaceWith(dataModels);
        }

        /// <summary>
        /// Looks up one participant entity by its primary key through the data provider.
        /// </summary>
        public PARTICIPANT GetGlobalParticipantEntityObject(System.Guid id)
        {
            return ViewModelDataProvider.GetGlobalMetaEntityObject<PARTICIPANT>(t => t.P_PK == id);
        }
        #endregion

        #region IWorkGroupModel metamodel based methods
        private WCv2GridModelBindingList<WorkGroup.WorkGroupRowModel> _workGroupsBinding;
        public WCv2GridModelBindingList<WorkGroup.WorkGroupRowModel> WorkGroups
        {
            get
            {
                // The field is assigned before RefreshWorkGroups, which reads WorkGroups, to avoid
                // re-entering the getter.
                if (_workGroupsBinding == null)
                {
                    _workGroupsBinding = new WCv2GridModelBindingList<WorkGroup.WorkGroupRowModel>(GetWorkGroupColumnsInfo());
                    RefreshWorkGroups();
                }
                return _workGroupsBinding;
            }
        }

        /// <summary>
        /// Name and Id are the new entity's defaults; the row is not added to WorkGroups.
        /// </summary>
        public WorkGroup.WorkGroupRowModel CreateNewWorkGroup()
        {
            var entity = NewLegacyEntity<WCMETA.WORKGROUP, WORKGROUP>();
            var dataModel = new GlobalWorkGroup
            {
                Id = entity.WG_PK,
                Name = entity.WG_Key,
                LegacyEntity = entity
            };
            return new WorkGroup.WorkGroupRowModel(dataModel, true);
        }

        public IEnumerable<GridColumnInfo> GetWorkGroupColumnsInfo(bool edit = false)
        {
            WCTemplate template = WCProject.CurrentProject.CurrentTemplateSection;
            return template?.GetView(edit ? TemplateViewType.WorkGroupEdit : TemplateViewType.WorkGroupList)
                ?.Columns?.Select(t => t.ToColumnInfo(template)) ?? Enumerable.Empty<GridColumnInfo>();
        }

        public void RefreshWorkGroups()
        {
            // List and edit view bound columns are combined, then deduplicated for the provider
            // call.
            List<string> columns = GetWorkGroupColumnsInfo().Select(col => col.BoundColumn).ToList();
            columns.AddRange(GetWorkGroupColumnsInfo(true).Select(col => col.BoundColumn));

            var dataModels = ViewModelDataProvider.GetWorkGroups(columns.Distinct());
            WorkGroups.ReplaceWith(dataModels);
        }
        #endregion

        #region IWorkProcessModel metamodel based methods
        private WCv2GridModelBindingList<WorkProcess.WorkProcessRowModel> _workProcesssBinding;
        public WCv2GridModelBindingList<WorkProcess.WorkProcessRowModel> WorkProcesses
        {
            get
            {
                // Same order as the other getters: store the binding, then refresh through the
                // property.
                if (_workProcesssBinding == null)
                {
                    _workProcesssBinding = new WCv2GridModelBindingList<WorkProcess.WorkProcessRowModel>(GetWorkProcessColumnsInfo());
                    RefreshWorkProcesses();
                }
                return _workProcesssBinding;
            }
        }

        /// <summary>
        /// Builds a work process row from the new entity's defaults without adding it to
        /// WorkProcesses.
        /// </summary>
        public WorkProcess.WorkProcessRowModel CreateNewWorkProcess()
        {
            var entity = NewLegacyEntity<WCMETA.WORKPROC, WORKPROC>();
            var dataModel = new GlobalWorkProcess
            {
                Id = entity.WP_PK,
                Name = entity.WP_Key,
                LegacyEntity = entity
            };
            return new WorkProcess.WorkProcessRowModel(dataModel, true);
        }

        /// <summary>
        /// Returns an empty sequence when no template section, view or columns are available.
        /// </summary>
        public IEnumerable<GridColumnInfo> GetWorkProcessColumnsInfo(bool edit = false)
        {
            WCTemplate template = WCProject.CurrentProject.CurrentTemplateSection;
            return template?.GetView(edit ? TemplateViewType.WorkProcessEdit : TemplateViewType.WorkProcessList)
                ?.Columns?.Select(t => t.ToColumnInfo(template)) ?? Enumerable.Empty<GridColumnInfo>();
        }

        public void RefreshWorkProcesses()
        {
            // Merges list and edit bound columns so one provider call serves both grids.
            List<string> columns = GetWorkProcessColumnsInfo().Select(col => col.BoundColumn).ToList();
            columns.AddRange(GetWorkProcessColumnsInfo(true).Select(col => col.BoundColumn));

            var dataModels = ViewModelDataProvider.GetWorkProcesss(columns.Distinct());
            WorkProcesses.ReplaceWith(dataModels);
        }
        #endregion
    }
}
