/*
 * Models one record keyed by OMM_PK and linked through OMM_Observation_FK, whose Guid type matches
 * OBS_PK in NODOBS. Every property delegates to DataModelBase's generic GetPropertyValue and
 * SetPropertyValue using its own declared type. Only the two Guid keys are non-nullable, and all
 * remaining value types are nullable.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class NODOBSMM : DataModelBase
    {
        public Guid OMM_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue<Guid>(value); }
        public Guid OMM_Observation_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue<Guid>(value); }
        public string OMM_Type { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OMM_Key { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OMM_FileNo is int? and is stored apart from OMM_FileName, so a number and a name can
        /// disagree.
        /// </summary>
        public int? OMM_FileNo { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        /// <summary>
        /// OMM_HostDir_REF is an optional Guid and OMM_FilePath is a string, so a location may be
        /// given either way or both, and nothing here chooses between them.
        /// </summary>
        public Guid? OMM_HostDir_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue<Guid?>(value); }
        public string OMM_Player { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OMM_FilePath { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OMM_FileName { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OMM_FileType { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OMM_CreationDate is DateTime?, with no DateTimeKind fixed here.
        /// </summary>
        public DateTime? OMM_CreationDate { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue<DateTime?>(value); }
        public string OMM_TargetDisk { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OMM_TargetName { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OMM_ID { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// These last four properties have the same types as the OBS_ properties with the same
        /// suffixes in NODOBS.
        /// </summary>
        public int? OMM_SortOrder { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        public decimal? OMM_SysData { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public DateTime? OMM_Deleted { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue<DateTime?>(value); }
        public DateTime? OMM_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue<DateTime?>(value); }
    } 
}
