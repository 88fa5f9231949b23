/*
 * Resets node shapes to the geometry recorded at import. ResetCoordinates takes nodes from the
 * form selection or the node filter, or else only the current node row. It fetches their imported
 * WKT and writes it back with one UPDATE per node, each keyed by a parameter. IsClearable counts
 * NODE_MD rows of MD_Type 3. BaseSql and PrepareConditions are empty, so the work goes through
 * ResetCoordinates, not the base ClearCoordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling.ClearCoordinatesHandlers
{
    using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Data.EF.DataV2;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.Filter;
    using System.Data.Entity;
    using CalveFen.Data.Model.MetaData.Geometry;

    internal class ResetToOriginalNodeCoordinateHandler : BaseClearCoordinateHandler
    {
        private readonly bool _isISYBAUStandard;

        protected override string BaseSql => string.Empty;
        protected override string IsClearableSql => $"SELECT COUNT(1) FROM NODE_MD WHERE MD_Type = {3}";
        protected override string FilteringColumn => "OBJ_PK";

        public ResetToOriginalNodeCoordinateHandler()
        {
            _tableName = "NODE";
            _filterQuery = VxFilter.NodeActiveFilter;
            _form = WCProject.CurrentProject.NodeForm as FormBase;
            // True when the current template name contains "ISYBAU" in any letter case; with no
            // template the lifted comparison is false.
            _isISYBAUStandard = WCProject.CurrentProject.CurrentTemplateNode?.Name.IndexOf("ISYBAU", StringComparison.OrdinalIgnoreCase) > -1;
        }

        protected override void PrepareConditions()
        {
            /* no condition */
        }

        /// <summary>
        /// Doubles single quotes in the WKT before inlining it, then appends the key to the shared
        /// list and uses its index as the placeholder. With two parameters already stored, the key
        /// becomes {2}. The inequality check skips nodes whose shape already matches, so they are
        /// not counted as affected.
        /// </summary>
        private string GetResetCommand(Guid pk, string importedShapeWKT, List<object> parameters)
        {
            importedShapeWKT = importedShapeWKT?.Replace("'", "''");
            // The key is a parameter: the project database keeps keys as binary values.
            parameters.Add(pk);

            return
                $"UPDATE NODE SET OBJ_Shape_WKT = '{importedShapeWKT}'" + 
                $"{(this._isISYBAUStandard ? ", OBJ_ActivityType = 4" : "")} " +
                $"WHERE {FilteringColumn} = {{{parameters.Count - 1}}} AND " +
                $"(OBJ_Shape_WKT is null OR OBJ_Shape_WKT <> '{importedShapeWKT}');";
        }
        internal int ResetCoordinates()
        {
            List<Guid> ids = GetObjectsIdsToClear<NODE>();

            if (ids != null && ids.Count > 0)
            {
                var affectedRows = 0;
                int count = 500;
                StringBuilder finalText = new StringBuilder();
                var parameters = new List<object>();
                List<AssetGeometry> originalShapeWKTByNodePk = _database.Entity.GetNodesImportedGeometryData(ids)
                    .Where(t => !string.IsNullOrEmpty(t.ShapeWkt))
                    .ToList();

                for (int i = 0; i < originalShapeWKTByNodePk.Count; i++)
                {
                    // multiple pk -> original shape wkt
                    var currentPk = originalShapeWKTByNodePk[i].Id;
                    string resetQuery = GetResetCommand(currentPk, originalShapeWKTByNodePk[i].ShapeWkt, parameters);

                    finalText.AppendLine(resetQuery);

                    // A batch is sent at i = 500, 1000 and so on, and at the last row; i = 0
                    // flushes on its own only when it is the only row. With 1200 rows the batches
                    // hold 501, 500 and 199 statements. The parameter list is cleared along with
                    // the text, so placeholders restart at {0}.
                    if (i != 0 || i == originalShapeWKTByNodePk.Count - 1)
                    {
                        if (i % count == 0 || i == originalShapeWKTByNodePk.Count - 1)
                        {
                            affectedRows += _database.Entity.ExecuteStoreCommand(finalText.ToString(), parameters.ToArray());
                            finalText.Clear();
                            parameters.Clear();
                        }
                    }
                }

                return affectedRows;
            }
            else
            {
                // Without a selection or filter, only the node shown in the node form is reset,
                // and only if it has imported WKT.
                Guid? selectedNodePk = (_form as NodeForm)?.CurrentNodeRow?.Id;

                if (selectedNodePk.HasValue)
                {
                    if (!Guid.Empty.Equals(selectedNodePk.Value))
                    {
                        var currentShapeWtk = _database.Entity.
                            GetNodesImportedGeometryData(new Guid[] { selectedNodePk.Value })
                            .Where(t => !string.IsNullOrEmpty(t.ShapeWkt))
                            .FirstOrDefault();

                        if (currentShapeWtk == null)
                        {
                            return 0;
                        }

                        var currentPk = currentShapeWtk.Id;
                        var parameters = new List<object>();
                        string resetQuery = GetResetCommand(currentPk, currentShapeWtk.ShapeWkt, parameters);

                        return _database.Entity.ExecuteStoreCommand(resetQuery, parameters.ToArray());
                    }
                }
            }

            return 0;
        }
    }
}
