using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using Template = TORLATIX.ValvaRia.Template.WCTemplate;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Service for node form operations, centralizing business logic from various node forms
    /// </summary>
    internal class NodeFormService
    {
        #region Static Methods for Node Inspection

        /// <summary>
        /// Gets the latest inspection for a node (most recent by start date)
        /// </summary>
        /// <param name="nodePk">Primary key of the node</param>
        /// <returns>Latest node inspection or null if none found</returns>
        public static NODINSP? GetLatestNodeInspection(Guid nodePk)
        {
            NODINSP? result = null;

            TORLATIX.ValvaRia.Database.WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                // Deleted inspections are ignored. Null is returned when no inspection is left for
                // the node.
                result = context.NODINSP
                    .Where(insp => insp.INS_Deleted == null && insp.INS_Node_FK == nodePk)
                    .OrderByDescending(insp => insp.INS_StartDate)
                    .FirstOrDefault();
            });

            return result;
        }

        /// <summary>
        /// Checks if node observations contain any open continuous defects
        /// </summary>
        /// <param name="observations">Collection of observations to check</param>
        /// <returns>True if any open continuous defects found, False otherwise</returns>
        public static bool HasOpenContinuousDefects(IEnumerable<NODOBS>? observations)
        {
            // A null collection counts as having no open defects rather than throwing.
            if (observations == null)
                return false;
           
            return observations.Any(obs => obs.V_OBS_OpenContDefect);
        }

        /// <summary>
        /// Resolves the WCTemplate from a node inspection's template reference
        /// </summary>
        /// <param name="inspection">Node inspection to get template from</param>
        /// <returns>WCTemplate or null if not found</returns>
        public static Template? ResolveTemplateFromInspection(NODINSP? inspection)
        {
            // A null inspection and an inspection without a template reference both yield null
            // before the catalog is asked.
            var templatePk = inspection?.INS_Template_REF;

            if (templatePk == null)
                return null;

            // Whether a reference missing from the catalog yields null depends on the catalog
            // lookup.
            return TemplateCatalogProvider.GetWCTemplate(templatePk.Value);
           
        }

        #endregion
 
    }
}
