// Generated from the DOCU table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>DOCU row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "DOCU")]
    [Serializable]
    public partial class DOCU : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid DOC_PK
        {
            get { return _DOC_PK; }
            set
            {
                if (_DOC_PK != value)
                {
                    ReportPropertyChanging("DOC_PK");
                    _DOC_PK = value;
                    ReportPropertyChanged("DOC_PK");
                }
            }
        }
        private Guid _DOC_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DOC_TableDir_REF
        {
            get { return _DOC_TableDir_REF; }
            set
            {
                if (_DOC_TableDir_REF != value)
                {
                    ReportPropertyChanging("DOC_TableDir_REF");
                    _DOC_TableDir_REF = value;
                    ReportPropertyChanged("DOC_TableDir_REF");
                }
            }
        }
        private Guid? _DOC_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DOC_Record_REF
        {
            get { return _DOC_Record_REF; }
            set
            {
                if (_DOC_Record_REF != value)
                {
                    ReportPropertyChanging("DOC_Record_REF");
                    _DOC_Record_REF = value;
                    ReportPropertyChanged("DOC_Record_REF");
                }
            }
        }
        private Guid? _DOC_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Type
        {
            get { return _DOC_Type; }
            set
            {
                if (_DOC_Type != value)
                {
                    ReportPropertyChanging("DOC_Type");
                    _DOC_Type = value;
                    ReportPropertyChanged("DOC_Type");
                }
            }
        }
        private string _DOC_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Version
        {
            get { return _DOC_Version; }
            set
            {
                if (_DOC_Version != value)
                {
                    ReportPropertyChanging("DOC_Version");
                    _DOC_Version = value;
                    ReportPropertyChanged("DOC_Version");
                }
            }
        }
        private string _DOC_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Key
        {
            get { return _DOC_Key; }
            set
            {
                if (_DOC_Key != value)
                {
                    ReportPropertyChanging("DOC_Key");
                    _DOC_Key = value;
                    ReportPropertyChanged("DOC_Key");
                }
            }
        }
        private string _DOC_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Description
        {
            get { return _DOC_Description; }
            set
            {
                if (_DOC_Description != value)
                {
                    ReportPropertyChanging("DOC_Description");
                    _DOC_Description = value;
                    ReportPropertyChanged("DOC_Description");
                }
            }
        }
        private string _DOC_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DOC_HostDir_REF
        {
            get { return _DOC_HostDir_REF; }
            set
            {
                if (_DOC_HostDir_REF != value)
                {
                    ReportPropertyChanging("DOC_HostDir_REF");
                    _DOC_HostDir_REF = value;
                    ReportPropertyChanged("DOC_HostDir_REF");
                }
            }
        }
        private Guid? _DOC_HostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_FilePath
        {
            get { return _DOC_FilePath; }
            set
            {
                if (_DOC_FilePath != value)
                {
                    ReportPropertyChanging("DOC_FilePath");
                    _DOC_FilePath = value;
                    ReportPropertyChanged("DOC_FilePath");
                }
            }
        }
        private string _DOC_FilePath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_FileName
        {
            get { return _DOC_FileName; }
            set
            {
                if (_DOC_FileName != value)
                {
                    ReportPropertyChanging("DOC_FileName");
                    _DOC_FileName = value;
                    ReportPropertyChanged("DOC_FileName");
                }
            }
        }
        private string _DOC_FileName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_FileType
        {
            get { return _DOC_FileType; }
            set
            {
                if (_DOC_FileType != value)
                {
                    ReportPropertyChanging("DOC_FileType");
                    _DOC_FileType = value;
                    ReportPropertyChanged("DOC_FileType");
                }
            }
        }
        private string _DOC_FileType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Source
        {
            get { return _DOC_Source; }
            set
            {
                if (_DOC_Source != value)
                {
                    ReportPropertyChanging("DOC_Source");
                    _DOC_Source = value;
                    ReportPropertyChanged("DOC_Source");
                }
            }
        }
        private string _DOC_Source;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Process
        {
            get { return _DOC_Process; }
            set
            {
                if (_DOC_Process != value)
                {
                    ReportPropertyChanging("DOC_Process");
                    _DOC_Process = value;
                    ReportPropertyChanged("DOC_Process");
                }
            }
        }
        private string _DOC_Process;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_CreationDate
        {
            get { return _DOC_CreationDate; }
            set
            {
                if (_DOC_CreationDate != value)
                {
                    ReportPropertyChanging("DOC_CreationDate");
                    _DOC_CreationDate = value;
                    ReportPropertyChanged("DOC_CreationDate");
                }
            }
        }
        private DateTime? _DOC_CreationDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_CreationTime
        {
            get { return _DOC_CreationTime; }
            set
            {
                if (_DOC_CreationTime != value)
                {
                    ReportPropertyChanging("DOC_CreationTime");
                    _DOC_CreationTime = value;
                    ReportPropertyChanged("DOC_CreationTime");
                }
            }
        }
        private DateTime? _DOC_CreationTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Creator
        {
            get { return _DOC_Creator; }
            set
            {
                if (_DOC_Creator != value)
                {
                    ReportPropertyChanging("DOC_Creator");
                    _DOC_Creator = value;
                    ReportPropertyChanged("DOC_Creator");
                }
            }
        }
        private string _DOC_Creator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_State
        {
            get { return _DOC_State; }
            set
            {
                if (_DOC_State != value)
                {
                    ReportPropertyChanging("DOC_State");
                    _DOC_State = value;
                    ReportPropertyChanged("DOC_State");
                }
            }
        }
        private string _DOC_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DOC_TestJournal
        {
            get { return _DOC_TestJournal; }
            set
            {
                if (_DOC_TestJournal != value)
                {
                    ReportPropertyChanging("DOC_TestJournal");
                    _DOC_TestJournal = value;
                    ReportPropertyChanged("DOC_TestJournal");
                }
            }
        }
        private int? _DOC_TestJournal;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_MetaData
        {
            get { return _DOC_MetaData; }
            set
            {
                if (_DOC_MetaData != value)
                {
                    ReportPropertyChanging("DOC_MetaData");
                    _DOC_MetaData = value;
                    ReportPropertyChanged("DOC_MetaData");
                }
            }
        }
        private string _DOC_MetaData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Memo
        {
            get { return _DOC_Memo; }
            set
            {
                if (_DOC_Memo != value)
                {
                    ReportPropertyChanging("DOC_Memo");
                    _DOC_Memo = value;
                    ReportPropertyChanged("DOC_Memo");
                }
            }
        }
        private string _DOC_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Foreign_REF
        {
            get { return _DOC_Foreign_REF; }
            set
            {
                if (_DOC_Foreign_REF != value)
                {
                    ReportPropertyChanging("DOC_Foreign_REF");
                    _DOC_Foreign_REF = value;
                    ReportPropertyChanged("DOC_Foreign_REF");
                }
            }
        }
        private string _DOC_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DOC_SortOrder
        {
            get { return _DOC_SortOrder; }
            set
            {
                if (_DOC_SortOrder != value)
                {
                    ReportPropertyChanging("DOC_SortOrder");
                    _DOC_SortOrder = value;
                    ReportPropertyChanged("DOC_SortOrder");
                }
            }
        }
        private int? _DOC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? DOC_SysData
        {
            get { return _DOC_SysData; }
            set
            {
                if (_DOC_SysData != value)
                {
                    ReportPropertyChanging("DOC_SysData");
                    _DOC_SysData = value;
                    ReportPropertyChanged("DOC_SysData");
                }
            }
        }
        private decimal? _DOC_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_Deleted
        {
            get { return _DOC_Deleted; }
            set
            {
                if (_DOC_Deleted != value)
                {
                    ReportPropertyChanging("DOC_Deleted");
                    _DOC_Deleted = value;
                    ReportPropertyChanged("DOC_Deleted");
                }
            }
        }
        private DateTime? _DOC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_TimeStamp
        {
            get { return _DOC_TimeStamp; }
            set
            {
                if (_DOC_TimeStamp != value)
                {
                    ReportPropertyChanging("DOC_TimeStamp");
                    _DOC_TimeStamp = value;
                    ReportPropertyChanged("DOC_TimeStamp");
                }
            }
        }
        private DateTime? _DOC_TimeStamp;
    }
}
