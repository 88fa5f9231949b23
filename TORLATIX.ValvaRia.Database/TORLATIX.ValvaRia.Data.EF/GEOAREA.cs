// Generated from the GEOAREA table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOAREA row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOAREA")]
    [Serializable]
    public partial class GEOAREA : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GEA_PK
        {
            get { return _GEA_PK; }
            set
            {
                if (_GEA_PK != value)
                {
                    ReportPropertyChanging("GEA_PK");
                    _GEA_PK = value;
                    ReportPropertyChanged("GEA_PK");
                }
            }
        }
        private Guid _GEA_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GEA_Job_REF
        {
            get { return _GEA_Job_REF; }
            set
            {
                if (_GEA_Job_REF != value)
                {
                    ReportPropertyChanging("GEA_Job_REF");
                    _GEA_Job_REF = value;
                    ReportPropertyChanged("GEA_Job_REF");
                }
            }
        }
        private Guid? _GEA_Job_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_ParcelID
        {
            get { return _GEA_ParcelID; }
            set
            {
                if (_GEA_ParcelID != value)
                {
                    ReportPropertyChanging("GEA_ParcelID");
                    _GEA_ParcelID = value;
                    ReportPropertyChanged("GEA_ParcelID");
                }
            }
        }
        private string _GEA_ParcelID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_Number
        {
            get { return _GEA_Number; }
            set
            {
                if (_GEA_Number != value)
                {
                    ReportPropertyChanging("GEA_Number");
                    _GEA_Number = value;
                    ReportPropertyChanged("GEA_Number");
                }
            }
        }
        private string _GEA_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_StreetName
        {
            get { return _GEA_StreetName; }
            set
            {
                if (_GEA_StreetName != value)
                {
                    ReportPropertyChanging("GEA_StreetName");
                    _GEA_StreetName = value;
                    ReportPropertyChanged("GEA_StreetName");
                }
            }
        }
        private string _GEA_StreetName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_Address
        {
            get { return _GEA_Address; }
            set
            {
                if (_GEA_Address != value)
                {
                    ReportPropertyChanging("GEA_Address");
                    _GEA_Address = value;
                    ReportPropertyChanged("GEA_Address");
                }
            }
        }
        private string _GEA_Address;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_City
        {
            get { return _GEA_City; }
            set
            {
                if (_GEA_City != value)
                {
                    ReportPropertyChanging("GEA_City");
                    _GEA_City = value;
                    ReportPropertyChanged("GEA_City");
                }
            }
        }
        private string _GEA_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_ZipCode
        {
            get { return _GEA_ZipCode; }
            set
            {
                if (_GEA_ZipCode != value)
                {
                    ReportPropertyChanging("GEA_ZipCode");
                    _GEA_ZipCode = value;
                    ReportPropertyChanged("GEA_ZipCode");
                }
            }
        }
        private string _GEA_ZipCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_MainLineStatus
        {
            get { return _GEA_MainLineStatus; }
            set
            {
                if (_GEA_MainLineStatus != value)
                {
                    ReportPropertyChanging("GEA_MainLineStatus");
                    _GEA_MainLineStatus = value;
                    ReportPropertyChanged("GEA_MainLineStatus");
                }
            }
        }
        private long? _GEA_MainLineStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_LateralStatus
        {
            get { return _GEA_LateralStatus; }
            set
            {
                if (_GEA_LateralStatus != value)
                {
                    ReportPropertyChanging("GEA_LateralStatus");
                    _GEA_LateralStatus = value;
                    ReportPropertyChanged("GEA_LateralStatus");
                }
            }
        }
        private long? _GEA_LateralStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_StormDrains
        {
            get { return _GEA_StormDrains; }
            set
            {
                if (_GEA_StormDrains != value)
                {
                    ReportPropertyChanging("GEA_StormDrains");
                    _GEA_StormDrains = value;
                    ReportPropertyChanged("GEA_StormDrains");
                }
            }
        }
        private long? _GEA_StormDrains;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_RearEasement
        {
            get { return _GEA_RearEasement; }
            set
            {
                if (_GEA_RearEasement != value)
                {
                    ReportPropertyChanging("GEA_RearEasement");
                    _GEA_RearEasement = value;
                    ReportPropertyChanged("GEA_RearEasement");
                }
            }
        }
        private long? _GEA_RearEasement;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GEA_CornerEasement
        {
            get { return _GEA_CornerEasement; }
            set
            {
                if (_GEA_CornerEasement != value)
                {
                    ReportPropertyChanging("GEA_CornerEasement");
                    _GEA_CornerEasement = value;
                    ReportPropertyChanged("GEA_CornerEasement");
                }
            }
        }
        private long? _GEA_CornerEasement;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_Shape_WKT
        {
            get { return _GEA_Shape_WKT; }
            set
            {
                if (_GEA_Shape_WKT != value)
                {
                    ReportPropertyChanging("GEA_Shape_WKT");
                    _GEA_Shape_WKT = value;
                    ReportPropertyChanged("GEA_Shape_WKT");
                }
            }
        }
        private string _GEA_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_ApprovedStatus
        {
            get { return _GEA_ApprovedStatus; }
            set
            {
                if (_GEA_ApprovedStatus != value)
                {
                    ReportPropertyChanging("GEA_ApprovedStatus");
                    _GEA_ApprovedStatus = value;
                    ReportPropertyChanged("GEA_ApprovedStatus");
                }
            }
        }
        private int? _GEA_ApprovedStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_ReviewedBy
        {
            get { return _GEA_ReviewedBy; }
            set
            {
                if (_GEA_ReviewedBy != value)
                {
                    ReportPropertyChanging("GEA_ReviewedBy");
                    _GEA_ReviewedBy = value;
                    ReportPropertyChanged("GEA_ReviewedBy");
                }
            }
        }
        private string _GEA_ReviewedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_ReviewedDate
        {
            get { return _GEA_ReviewedDate; }
            set
            {
                if (_GEA_ReviewedDate != value)
                {
                    ReportPropertyChanging("GEA_ReviewedDate");
                    _GEA_ReviewedDate = value;
                    ReportPropertyChanged("GEA_ReviewedDate");
                }
            }
        }
        private DateTime? _GEA_ReviewedDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_DispatchComments
        {
            get { return _GEA_DispatchComments; }
            set
            {
                if (_GEA_DispatchComments != value)
                {
                    ReportPropertyChanging("GEA_DispatchComments");
                    _GEA_DispatchComments = value;
                    ReportPropertyChanged("GEA_DispatchComments");
                }
            }
        }
        private string _GEA_DispatchComments;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_DCSComments
        {
            get { return _GEA_DCSComments; }
            set
            {
                if (_GEA_DCSComments != value)
                {
                    ReportPropertyChanging("GEA_DCSComments");
                    _GEA_DCSComments = value;
                    ReportPropertyChanged("GEA_DCSComments");
                }
            }
        }
        private string _GEA_DCSComments;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_VendorComments
        {
            get { return _GEA_VendorComments; }
            set
            {
                if (_GEA_VendorComments != value)
                {
                    ReportPropertyChanging("GEA_VendorComments");
                    _GEA_VendorComments = value;
                    ReportPropertyChanged("GEA_VendorComments");
                }
            }
        }
        private string _GEA_VendorComments;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_InspectionRequired
        {
            get { return _GEA_InspectionRequired; }
            set
            {
                if (_GEA_InspectionRequired != value)
                {
                    ReportPropertyChanging("GEA_InspectionRequired");
                    _GEA_InspectionRequired = value;
                    ReportPropertyChanged("GEA_InspectionRequired");
                }
            }
        }
        private int? _GEA_InspectionRequired;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_DCS_ApprovalStatus
        {
            get { return _GEA_DCS_ApprovalStatus; }
            set
            {
                if (_GEA_DCS_ApprovalStatus != value)
                {
                    ReportPropertyChanging("GEA_DCS_ApprovalStatus");
                    _GEA_DCS_ApprovalStatus = value;
                    ReportPropertyChanged("GEA_DCS_ApprovalStatus");
                }
            }
        }
        private int? _GEA_DCS_ApprovalStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEA_DCS_ReviewedBy
        {
            get { return _GEA_DCS_ReviewedBy; }
            set
            {
                if (_GEA_DCS_ReviewedBy != value)
                {
                    ReportPropertyChanging("GEA_DCS_ReviewedBy");
                    _GEA_DCS_ReviewedBy = value;
                    ReportPropertyChanged("GEA_DCS_ReviewedBy");
                }
            }
        }
        private string _GEA_DCS_ReviewedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_DCS_ReviewedDate
        {
            get { return _GEA_DCS_ReviewedDate; }
            set
            {
                if (_GEA_DCS_ReviewedDate != value)
                {
                    ReportPropertyChanging("GEA_DCS_ReviewedDate");
                    _GEA_DCS_ReviewedDate = value;
                    ReportPropertyChanged("GEA_DCS_ReviewedDate");
                }
            }
        }
        private DateTime? _GEA_DCS_ReviewedDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEA_SortOrder
        {
            get { return _GEA_SortOrder; }
            set
            {
                if (_GEA_SortOrder != value)
                {
                    ReportPropertyChanging("GEA_SortOrder");
                    _GEA_SortOrder = value;
                    ReportPropertyChanged("GEA_SortOrder");
                }
            }
        }
        private int? _GEA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GEA_SysData
        {
            get { return _GEA_SysData; }
            set
            {
                if (_GEA_SysData != value)
                {
                    ReportPropertyChanging("GEA_SysData");
                    _GEA_SysData = value;
                    ReportPropertyChanged("GEA_SysData");
                }
            }
        }
        private decimal? _GEA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_Deleted
        {
            get { return _GEA_Deleted; }
            set
            {
                if (_GEA_Deleted != value)
                {
                    ReportPropertyChanging("GEA_Deleted");
                    _GEA_Deleted = value;
                    ReportPropertyChanged("GEA_Deleted");
                }
            }
        }
        private DateTime? _GEA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEA_TimeStamp
        {
            get { return _GEA_TimeStamp; }
            set
            {
                if (_GEA_TimeStamp != value)
                {
                    ReportPropertyChanging("GEA_TimeStamp");
                    _GEA_TimeStamp = value;
                    ReportPropertyChanged("GEA_TimeStamp");
                }
            }
        }
        private DateTime? _GEA_TimeStamp;
    }
}
