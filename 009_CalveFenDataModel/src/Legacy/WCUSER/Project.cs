/*
 * Holds one PROJECT record as typed properties, each a pass-through to the GetPropertyValue and
 * SetPropertyValue members inherited from DataModelBase, with no fields, logic or rules linking
 * one property to another. Besides descriptive text, dates and codes, it carries three connection
 * groups, Meta, AltMeta and Media. These are built from similar members: server or path, port,
 * service, user, password, an integer authentication setting, a three-state encrypted flag and a
 * host-directory Guid. PRJ_PK is the only non-nullable value-typed property; every other value
 * type is Nullable, and strings and the byte array can also be null, so callers should expect null
 * on nearly every read.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class PROJECT : DataModelBase
    {
        /// <summary>
        /// The only property here that cannot be null. PROJHIST.H_Project_FK and
        /// PROJECTPX.PPX_Project_FK use the same non-nullable Guid type.
        /// </summary>
        public System.Guid PRJ_PK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Key
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_ID
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Number
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_OfficeId
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Owner
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Description
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A nullable DateTime; null means no date is stored. PRJ_ObjectDate, PRJ_Deleted and
        /// PRJ_TimeStamp follow the same rule.
        /// </summary>
        public Nullable<System.DateTime> PRJ_Date
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Country
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Language
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A nullable int, so its largest value is 2,147,483,647; nothing here rejects negative
        /// values.
        /// </summary>
        public Nullable<int> PRJ_Population
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Held as a nullable decimal, not as an int like the neighbouring numeric properties, so
        /// fractional values survive.
        /// </summary>
        public Nullable<decimal> PRJ_AreaType
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A plain nullable int; nothing in the type or setter limits it to any particular range of
        /// years.
        /// </summary>
        public Nullable<int> PRJ_GEP_Year
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_Point_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_Location_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// An integer code with no mapping in this class; any int, including values no caller
        /// expects, is accepted, as is null. PRJ_Status works the same way.
        /// </summary>
        public Nullable<int> PRJ_Usage
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<int> PRJ_Status
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Perimeter
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_ObjectNumber
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_ObjectDescription
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_ObjectID
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> PRJ_ObjectDate
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_ObjectUser
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminDuty
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminExecute
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminInspection
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminManager
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminNo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminOffice
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminPermission
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AdminResponsible
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Competence
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Reference
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Remarks
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Memo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Disclaimer
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Version
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_SystemOrigin_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_MetaOrigin_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_DefTemplate_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Foreign_REF
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Path
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_LogoFile
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The only binary property. It can be null, and nothing here limits the array's length.
        /// </summary>
        public byte[] PRJ_LogoImage
        {
            get => GetPropertyValue<byte[]>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Both this and PRJ_OverallGrade are nullable decimals, so fractional values are stored
        /// exactly and null means no value.
        /// </summary>
        public Nullable<decimal> PRJ_OverallScore
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> PRJ_OverallGrade
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_CoordSys
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Geometry held as plain text; nothing in this class parses or checks its format.
        /// PRJ_CoordSys and PRJ_SystemCoordinate are likewise unchecked strings.
        /// </summary>
        public string PRJ_Shape_WKT
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_SystemCoordinate
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaSetName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Study
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_Summary
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Starts the Meta connection group, which runs through PRJ_MetaHostDir_REF. The AltMeta
        /// group below has the same members in the same order, except for this workstation Guid, so
        /// the two groups can be read or copied field by field.
        /// </summary>
        public Nullable<System.Guid> PRJ_MetaWorkstation_ID
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MetaDatabaseType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Authentication is a nullable int while the database type is a string; nothing here maps
        /// the integer to a meaning or checks it against the type.
        /// </summary>
        public Nullable<int> PRJ_MetaAuthentication
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MetaServerOrPath
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The port is held as a string, so no numeric range is enforced, and any text, including
        /// an empty string or null, is accepted by the setter.
        /// </summary>
        public string PRJ_MetaPort
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MetaService
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MetaDatabase
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MetaDatabaseOption
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MetaUser
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MetaPassword
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A nullable bool has three states: true, false and null. Code reading it must decide how
        /// to treat null rather than assume false.
        /// </summary>
        public Nullable<bool> PRJ_MetaEncrypted
        {
            get => GetPropertyValue<Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_MetaHostDir_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Starts the AltMeta group, which mirrors the Meta members from PRJ_MetaDatabaseType
        /// through PRJ_MetaHostDir_REF.
        /// </summary>
        public string PRJ_AltMetaDatabaseType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<int> PRJ_AltMetaAuthentication
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AltMetaServerOrPath
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AltMetaPort
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AltMetaService
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AltMetaDatabase
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AltMetaDatabaseOption
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AltMetaUser
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_AltMetaPassword
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<bool> PRJ_AltMetaEncrypted
        {
            get => GetPropertyValue<Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_AltMetaHostDir_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Starts the Media group. Compared with Meta it has ServiceType in place of DatabaseType,
        /// lists Service before Port, has no Database or DatabaseOption, and adds Process,
        /// RootDirectory and Naming.
        /// </summary>
        public Nullable<System.Guid> PRJ_MediaWorkstation_ID
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaServiceType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Same nullable int form as the Meta and AltMeta authentication values, with no meaning
        /// assigned in this class.
        /// </summary>
        public Nullable<int> PRJ_MediaAuthentication
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaServerOrPath
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaService
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaPort
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaProcess
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaRootDirectory
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaUser
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaPassword
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Another three-state flag; null differs from both true and false.
        /// </summary>
        public Nullable<bool> PRJ_MediaEncrypted
        {
            get => GetPropertyValue<Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> PRJ_MediaHostDir_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string PRJ_MediaNaming
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PRJ_WebLink
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A nullable 64-bit long, wider than the int properties; PRJ_SysControl below has the same
        /// type.
        /// </summary>
        public Nullable<long> PRJ_Control
        {
            get => GetPropertyValue<Nullable<long>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A nullable decimal like H_SysData in PROJHIST and ATTR_SysData in SECATTR.
        /// </summary>
        public Nullable<decimal> PRJ_SysData
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<long> PRJ_SysControl
        {
            get => GetPropertyValue<Nullable<long>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> PRJ_Deleted
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> PRJ_TimeStamp
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
    }
}
