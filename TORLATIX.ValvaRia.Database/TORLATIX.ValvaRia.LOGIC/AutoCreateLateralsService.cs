using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>Naming of the nodes of automatically created laterals.</summary>
    public static class AutoCreateLateralsService
    {
        /// <summary>Pattern of the node where the lateral joins the main pipe.</summary>
        public const string LowerNodeNamePattern = "{Section}.{Position}";

        /// <summary>Pattern of the node at the far (upper) end of the lateral.</summary>
        public const string UpperNodeNamePattern = "{Section}.{Position}.E";

        /// <summary>
        /// Gives the two nodes of a lateral their names from the patterns: {Section} is the key of
        /// the main pipe the lateral joins (the lateral's own key when it has none) and {Position}
        /// the lateral's place among the main pipe's connections. A name already in forbiddenNames
        /// gets "_2", "_3"… appended; each name given is added to forbiddenNames.
        /// </summary>
        public static void UpdateConnectedLateralNodeNames(WCUSEREntities context, HashSet<string> forbiddenNames,
            SECOBS lateral, SECTION lateralPipe, NODE upperNode, NODE lowerNode, int insertPosition)
        {
            string sectionKey = context.SECTION.Where(s => s.OBJ_PK == lateralPipe.OBJ_Section_REF).Select(s => s.OBJ_Key).FirstOrDefault()
                                ?? lateralPipe.OBJ_Key;
            if (lowerNode != null)
            {
                lowerNode.OBJ_Key = FreeName(Fill(LowerNodeNamePattern, sectionKey, insertPosition), forbiddenNames);
            }

            if (upperNode != null && upperNode != lowerNode)
            {
                upperNode.OBJ_Key = FreeName(Fill(UpperNodeNamePattern, sectionKey, insertPosition), forbiddenNames);
            }
        }

        /// <summary>Runs the extender of an entered connection observation on the database's context.</summary>
        public static void ExecuteObservationEntryExtender(PROJECT project, UserDatabase userDatabase, AutoCreateConnectionsObservationEntryExtender extender)
        {
            userDatabase.ExecuteAction(context => extender.Execute(project, context));
        }

        /// <summary>
        /// Creates the laterals of the connection observations of the inspection inspectionFactory
        /// gives (the one selected in the section or lateral view): each observation naming a
        /// connected node gets its lateral and connector node, and refers to that lateral. Without
        /// an inspection nothing is done.
        /// </summary>
        public static void ExecuteAutoCreateConnections(PROJECT project, WCUSEREntities context, Func<SECINSP> inspectionFactory)
        {
            SECINSP inspection = inspectionFactory();
            if (inspection == null)
                return;

            var forbiddenNames = new HashSet<string>(context.NODE.Where(n => n.OBJ_Deleted == null).Select(n => n.OBJ_Key).ToList().Where(k => k != null));
            foreach (SECOBS observation in context.SECOBS.Where(o => o.OBS_Inspection_FK == inspection.INS_PK && o.OBS_Deleted == null && o.OBS_ConnectedNode_REF != null).ToList())
            {
                var extender = new AutoCreateConnectionsObservationEntryExtender
                {
                    Observation = observation,
                    ConnectionNode = context.NODE.FirstOrDefault(n => n.OBJ_PK == observation.OBS_ConnectedNode_REF),
                    ForbiddenNames = forbiddenNames,
                    NewObjectCreatorMethod = type => WCProject.CurrentProject.ObjectCreator.New(type),
                };
                extender.Execute(project, context);
                if (extender.Lateral != null)
                    observation.OBS_LateralSection_REF = extender.Lateral.OBJ_PK;
            }

            context.SaveChanges();
        }

        private static string Fill(string pattern, string sectionKey, int position) =>
            pattern.Replace("{Section}", sectionKey ?? string.Empty).Replace("{Position}", position.ToString());

        private static string FreeName(string name, HashSet<string> forbiddenNames)
        {
            string candidate = name;
            for (int n = 2; forbiddenNames.Contains(candidate); n++)
            {
                candidate = name + "_" + n;
            }

            forbiddenNames.Add(candidate);
            return candidate;
        }

        /// <summary>
        /// Keeps the laterals of connection observations at their observations' places: each lateral
        /// takes its observation's distance along the main pipe as its distance (saved at once in the
        /// current project's user database).
        /// </summary>
        public static void MaintainObservationLateralConnection(IEnumerable<SECOBS> observations)
        {
            var distances = observations.Where(o => o.OBS_Deleted == null && o.OBS_LateralSection_REF != null)
                .ToDictionary(o => o.OBS_LateralSection_REF.Value, o => o.OBS_Distance);
            if (distances.Count == 0 || WCProject.CurrentProject == null)
                return;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                List<Guid> keys = distances.Keys.ToList();
                foreach (SECTION lateral in context.SECTION.Where(s => keys.Contains(s.OBJ_PK)).ToList())
                    lateral.OBJ_Distance = distances[lateral.OBJ_PK];
                context.SaveChanges();
            });
        }
    }
}
