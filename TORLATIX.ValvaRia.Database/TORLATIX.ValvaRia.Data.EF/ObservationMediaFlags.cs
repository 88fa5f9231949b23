using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// The media flags of a pipe observation: each tells whether the observation holds a live media row
    /// of its type (PI1..PI6 pictures, SCA scan, ESC electro scan, SON sonar scan). Set, a flag keeps the
    /// set value until the object is read again; ClearMediaFlag clears the flag of one media type.
    /// </summary>
    public partial class SECOBS
    {
        private readonly Dictionary<string, bool> _mediaFlags = new Dictionary<string, bool>();

        public bool V_OBS_Picture1 { get => HasMedia("PI1"); set => _mediaFlags["PI1"] = value; }
        public bool V_OBS_Picture2 { get => HasMedia("PI2"); set => _mediaFlags["PI2"] = value; }
        public bool V_OBS_Picture3 { get => HasMedia("PI3"); set => _mediaFlags["PI3"] = value; }
        public bool V_OBS_Picture4 { get => HasMedia("PI4"); set => _mediaFlags["PI4"] = value; }
        public bool V_OBS_Picture5 { get => HasMedia("PI5"); set => _mediaFlags["PI5"] = value; }
        public bool V_OBS_Picture6 { get => HasMedia("PI6"); set => _mediaFlags["PI6"] = value; }
        public bool V_OBS_Scan { get => HasMedia("SCA"); set => _mediaFlags["SCA"] = value; }
        public bool V_OBS_ElectroScan { get => HasMedia("ESC"); set => _mediaFlags["ESC"] = value; }
        public bool V_OBS_SonarScan { get => HasMedia("SON"); set => _mediaFlags["SON"] = value; }

        /// <summary>Clears the flag of the media type (the clip flag for CLI).</summary>
        public void ClearMediaFlag(string mmType)
        {
            if (mmType == "CLI")
                V_OBS_Clip = false;
            else
                _mediaFlags[mmType] = false;
        }

        private bool HasMedia(string mmType)
        {
            if (_mediaFlags.TryGetValue(mmType, out bool flag))
                return flag;
            if (!SECOBSMM.IsLoaded && (EntityState == EntityState.Unchanged || EntityState == EntityState.Modified))
                SECOBSMM.Load();
            return SECOBSMM.Any(m => m.OMM_Deleted == null && m.OMM_Type == mmType);
        }
    }

    /// <summary>The media flags of a manhole observation, as those of SECOBS; SCA also stands for a CleverScan.</summary>
    public partial class NODOBS
    {
        private readonly Dictionary<string, bool> _mediaFlags = new Dictionary<string, bool>();

        public bool V_OBS_Picture1 { get => HasMedia("PI1"); set => _mediaFlags["PI1"] = value; }
        public bool V_OBS_Picture2 { get => HasMedia("PI2"); set => _mediaFlags["PI2"] = value; }
        public bool V_OBS_Picture3 { get => HasMedia("PI3"); set => _mediaFlags["PI3"] = value; }
        public bool V_OBS_Picture4 { get => HasMedia("PI4"); set => _mediaFlags["PI4"] = value; }
        public bool V_OBS_Picture5 { get => HasMedia("PI5"); set => _mediaFlags["PI5"] = value; }
        public bool V_OBS_Picture6 { get => HasMedia("PI6"); set => _mediaFlags["PI6"] = value; }
        public bool V_OBS_Scan { get => HasMedia("SCA"); set => _mediaFlags["SCA"] = value; }
        public bool V_OBS_ElectroScan { get => HasMedia("ESC"); set => _mediaFlags["ESC"] = value; }
        public bool V_OBS_SonarScan { get => HasMedia("SON"); set => _mediaFlags["SON"] = value; }

        /// <summary>Clears the flag of the media type (the clip flag for CLI, the CleverScan flag with SCA/CSC).</summary>
        public void ClearMediaFlag(string mmType)
        {
            if (mmType == "CLI")
            {
                V_OBS_Clip = false;
                return;
            }

            if (mmType == "SCA" || mmType == "CSC")
                V_OBS_CleverScan = false;
            _mediaFlags[mmType == "CSC" ? "SCA" : mmType] = false;
        }

        private bool HasMedia(string mmType)
        {
            if (_mediaFlags.TryGetValue(mmType, out bool flag))
                return flag;
            if (!NODOBSMM.IsLoaded && (EntityState == EntityState.Unchanged || EntityState == EntityState.Modified))
                NODOBSMM.Load();
            return NODOBSMM.Any(m => m.OMM_Deleted == null && m.OMM_Type == mmType);
        }
    }

    /// <summary>
    /// The media flags of a job position: live JOBPOSMM rows of type PI1..PI6 and the clips CLI, CL2, CL3
    /// of the current project; set, a flag keeps the set value.
    /// </summary>
    public partial class JOBPOS
    {
        private readonly Dictionary<string, bool> _mediaFlags = new Dictionary<string, bool>();

        public bool V_POS_Picture1 { get => HasMedia("PI1"); set => _mediaFlags["PI1"] = value; }
        public bool V_POS_Picture2 { get => HasMedia("PI2"); set => _mediaFlags["PI2"] = value; }
        public bool V_POS_Picture3 { get => HasMedia("PI3"); set => _mediaFlags["PI3"] = value; }
        public bool V_POS_Picture4 { get => HasMedia("PI4"); set => _mediaFlags["PI4"] = value; }
        public bool V_POS_Picture5 { get => HasMedia("PI5"); set => _mediaFlags["PI5"] = value; }
        public bool V_POS_Picture6 { get => HasMedia("PI6"); set => _mediaFlags["PI6"] = value; }
        public bool V_POS_Clip { get => HasMedia("CLI"); set => _mediaFlags["CLI"] = value; }
        public bool V_POS_Clip2 { get => HasMedia("CL2"); set => _mediaFlags["CL2"] = value; }
        public bool V_POS_Clip3 { get => HasMedia("CL3"); set => _mediaFlags["CL3"] = value; }

        /// <summary>Clears the flag of the media type.</summary>
        public void ClearMediaFlag(string mmType) => _mediaFlags[mmType] = false;

        private bool HasMedia(string mmType)
        {
            if (_mediaFlags.TryGetValue(mmType, out bool flag))
                return flag;
            UserDatabase database = WCProject.CurrentProject?.UserDatabase;
            Guid pk = POS_PK;
            return database != null && database.ExecuteFunc(context =>
                context.JOBPOSMM.Any(m => m.OMM_JobPos_FK == pk && m.OMM_Deleted == null && m.OMM_Type == mmType));
        }
    }

    public static partial class EntityObjectMediaExtensions
    {
        /// <summary>Sets the entity's *_Deleted column to the given time (a media row follows its observation's deletion).</summary>
        public static void UpdateDeletedTime(this EntityObject entity, DateTime? deleted)
        {
            var property = entity.GetType().GetProperties()
                .FirstOrDefault(p => p.Name.EndsWith("_Deleted", StringComparison.Ordinal) && p.PropertyType == typeof(DateTime?));
            property?.SetValue(entity, deleted);
        }
    }
}
