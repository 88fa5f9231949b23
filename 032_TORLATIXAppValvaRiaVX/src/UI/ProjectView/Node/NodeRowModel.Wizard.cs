using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>
    /// What the node wizard's save does with the edited node beyond its own fields: the connected
    /// sections named again after a key change, a moved shape, the observations of a moved area node.
    /// </summary>
    public partial class NodeRowModel
    {
        private static readonly Regex WktCoordinate = new Regex(@"(-?\d+(?:\.\d+)?)\s+(-?\d+(?:\.\d+)?)");

        private readonly List<SECTION> _renamedSections = new List<SECTION>();

        /// <summary>The sections that start at the node (set before the save).</summary>
        public List<SECTION> ConnectedFromSections { get; set; }

        /// <summary>The sections that end at the node (set before the save).</summary>
        public List<SECTION> ConnectedToSections { get; set; }

        /// <summary>Whether the node's shape was entered by hand in this edit (the node data holds no field for it).</summary>
        public bool IsShapeManual { get; private set; }

        /// <summary>
        /// After the node's key was edited, the connected sections are named again by the project's
        /// auto-naming pattern with the edited key at this end; a renamed section is saved with the
        /// node (GetChanges). Without a pattern the sections keep their keys.
        /// </summary>
        public void ApplyAutoNamingForConnectedSections()
        {
            _renamedSections.Clear();
            if (!IsFieldChanged(nameof(NODE.OBJ_Key)))
                return;
            string key = GetStringValue(nameof(NODE.OBJ_Key));
            var service = new AutoNamingService();
            foreach (SECTION section in ConnectedFromSections ?? new List<SECTION>())
                Rename(service, section, key, NodeKey(section.OBJ_ToNode_REF));
            foreach (SECTION section in ConnectedToSections ?? new List<SECTION>())
                Rename(service, section, NodeKey(section.OBJ_FromNode_REF), key);
        }

        private string NodeKey(Guid? nodeId) => nodeId == null ? null : nodeId == Id ? GetStringValue(nameof(NODE.OBJ_Key)) : _dataProvider.GetNode(nodeId.Value)?.OBJ_Key;

        private void Rename(AutoNamingService service, SECTION section, string fromNodeKey, string toNodeKey)
        {
            AutoNamingResult result = service.GetName(new SectionAutoNamingParameters
            {
                SectionPk = section.OBJ_PK,
                IsLateral = section.OBJ_Type == "LAT",
                FromNodeKey = fromNodeKey,
                ToNodeKey = toNodeKey,
                SectionPlrSuffix = section.OBJ_PLRSuffix,
                SectionObjGroup = section.OBJ_Group,
                SectionAssetNumber = section.OBJ_AssetNumber,
            });
            if (result.NewKey != null && result.NewKey != section.OBJ_Key)
            {
                section.OBJ_Key = result.NewKey;
                _renamedSections.Add(section);
            }
        }

        /// <summary>The node's changes with the connected sections that were named again.</summary>
        public override EditModelChanges GetChanges()
        {
            EditModelChanges changes = base.GetChanges();
            _renamedSections.ForEach(section => changes.Add(section, false, false, false));
            return changes;
        }

        /// <summary>Whether the node's shape (WKT) was edited.</summary>
        public bool WasShapeModified() => IsFieldChanged(nameof(NODE.OBJ_Shape_WKT));

        public void MarkShapeAsManual() => IsShapeManual = true;

        /// <summary>Whether an area node (drawn as a polygon) was moved: its observations lie inside it and move with it.</summary>
        public bool WasRegionNodePositionChanged()
        {
            string shape = GetStringValue(nameof(NODE.OBJ_Shape_WKT));
            return WasShapeModified() && shape != null && shape.TrimStart().StartsWith("POLYGON", StringComparison.OrdinalIgnoreCase)
                && FirstCoordinate(_node.OBJ_Shape_WKT) != null;
        }

        /// <summary>
        /// The node's observations with a position, moved by the distance the node's first point
        /// moved; the returned changes still have to be saved.
        /// </summary>
        public EditModelChanges CalculateNewObservationsPositions()
        {
            var changes = new EditModelChanges();
            double[] before = FirstCoordinate(_node.OBJ_Shape_WKT);
            double[] after = FirstCoordinate(GetStringValue(nameof(NODE.OBJ_Shape_WKT)));
            if (before == null || after == null)
                return changes;
            double dx = after[0] - before[0], dy = after[1] - before[1];
            List<NODOBS> observations = TORLATIX.ValvaRia.Database.WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                (from obs in context.NODOBS
                 join insp in context.NODINSP on obs.OBS_Inspection_FK equals insp.INS_PK
                 where insp.INS_Node_FK == _node.OBJ_PK && obs.OBS_Deleted == null && obs.OBS_Shape_WKT != null
                 select obs).ToList());
            foreach (NODOBS observation in observations)
            {
                observation.OBS_Shape_WKT = WktCoordinate.Replace(observation.OBS_Shape_WKT, m =>
                    (double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) + dx).ToString(CultureInfo.InvariantCulture) + " " +
                    (double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) + dy).ToString(CultureInfo.InvariantCulture));
                changes.Add(observation, false, false, false);
            }
            return changes;
        }

        private static double[] FirstCoordinate(string wkt)
        {
            Match match = wkt == null ? Match.Empty : WktCoordinate.Match(wkt);
            return match.Success
                ? new[] { double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) }
                : null;
        }
    }
}
