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
    }
}
