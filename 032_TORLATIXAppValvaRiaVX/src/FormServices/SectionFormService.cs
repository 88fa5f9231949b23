using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Service for section form operations, centralizing business logic used across sections forms
    /// </summary>
    internal class SectionFormService
    {
        #region Static Methods for Section Navigation

        /// <summary>
        /// Finds the root (main line) section by iterating up the parent-child hierarchy
        /// </summary>
        /// <param name="currentSection">The section to start searching from (typically a lateral)</param>
        /// <param name="context">Database context</param>
        /// <returns>The root section found by ascending the hierarchy, or the original section if no root is found</returns>
        public static SECTION FindRootSection(SECTION currentSection, WCUSEREntities context)
        {
            var secMainLine = currentSection;

            // The loop stops at a section with no parent or one whose parent reference points to
            // itself, which marks a main line. A cycle longer than one step would never end.
            while (secMainLine.OBJ_Section_REF != null && secMainLine.OBJ_Section_REF != secMainLine.OBJ_PK)
            {
                // Each step costs one database query, so a chain of three laterals means three
                // lookups.
                secMainLine = context.SECTION.FirstOrDefault((SECTION sec) => sec.OBJ_PK == (Guid)secMainLine.OBJ_Section_REF);
                // A parent reference to a section that is not in the table ends the climb. The
                // starting section is returned, not the last one reached.
                if (secMainLine == null)
                {
                    secMainLine = currentSection;
                    break;
                }
            }
            return secMainLine;
        }

        /// <summary>
        /// Gets all lateral sections connected to a parent section
        /// </summary>
        /// <param name="parentSectionPk">Primary key of the parent section (typically the main line)</param>
        /// <param name="context">Database context</param>
        /// <returns>Enumerable of lateral sections associated with the parent</returns>
        public static IEnumerable<SECTION> GetLaterals(Guid parentSectionPk, WCUSEREntities context)
        {
            // Self-referencing sections are main lines, so they are left out even when the parent
            // key equals their own key. Deleted sections are skipped too.
            return context.SECTION.Where((SECTION lat) => lat.OBJ_Deleted == null && lat.OBJ_Section_REF != lat.OBJ_PK && lat.OBJ_Section_REF == parentSectionPk).ToList();
        }

        /// <summary>
        /// Gets the section display name with number and key
        /// </summary>
        /// <param name="section">The section to format</param>
        /// <returns>Formatted display name for the section</returns>
        public static string GetSectionDisplayName(SECTION section)
        {
            // With number "12" and key "A-B" the result is "12: A-B". An empty or null number
            // yields the key alone.
            if (!string.IsNullOrEmpty(section.OBJ_Number))
            {
                return section.OBJ_Number + ": " + section.OBJ_Key;
            }
            return section.OBJ_Key;
        }

        #endregion

        #region Inspection Methods

        /// <summary>
        /// Gets the latest inspection for a section (most recent by start date)
        /// </summary>
        /// <param name="sectionPk">The section's primary key</param>
        /// <returns>The latest section inspection, or null if none found</returns>
        public static SECINSP GetLatestInspection(Guid sectionPk)
        {
            SECINSP? result = null;

            // The query runs inside the project database action, so the context is valid only
            // within this lambda. The result is copied out through the captured variable.
            WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                result = context.SECINSP
                    .Where(insp => insp.INS_Deleted == null && insp.INS_Section_FK == sectionPk)
                    .OrderByDescending(insp => insp.INS_StartDate)
                    .FirstOrDefault();
            });

            return result;
        }

        #endregion

        #region Permission Methods

        /// <summary>
        /// Checks if laterals should be auto-created: the feature is not switched off, the current user may edit and a pattern is selected
        /// </summary>
        /// <returns>True if user can use auto-create feature, false otherwise</returns>
        public static bool ShouldAutoCreateLaterals()
        {
            bool dontAutoCreate = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_DontAutoCreateLaterals", false);
            string patternName = AutoCreateConnections.GetStringSettingValue("SelectedPatternName");
            
            // All three conditions must hold. A missing or empty pattern name disables
            // auto-creation even for users with edit permission.
            return !dontAutoCreate
                && TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.Edit)
                && !string.IsNullOrEmpty(patternName);
        }

        #endregion
    }
}
