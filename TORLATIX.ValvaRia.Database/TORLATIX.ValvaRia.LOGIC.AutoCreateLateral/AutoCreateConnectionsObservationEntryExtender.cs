using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    /// <summary>
    /// Entering a connection observation on a main pipe: the lateral from the connector node on the
    /// main pipe to the connection node the observation names is found or created. Observation,
    /// ConnectionNode, ForbiddenNames and NewObjectCreatorMethod go in; ConnectorNode and Lateral
    /// come out.
    /// </summary>
    public class AutoCreateConnectionsObservationEntryExtender
    {
        /// <summary>Makes a new, initialized entity of the given type.</summary>
        public Func<Type, EntityObject> NewObjectCreatorMethod { get; set; }

        public SECOBS Observation { get; set; }

        /// <summary>The node the lateral leads to; without one nothing is created.</summary>
        public NODE ConnectionNode { get; set; }

        /// <summary>Node names already taken; names given to new nodes are added.</summary>
        public HashSet<string> ForbiddenNames { get; set; }

        /// <summary>The node where the lateral joins the main pipe.</summary>
        public NODE ConnectorNode { get; private set; }

        public SECTION Lateral { get; private set; }

        /// <summary>
        /// The lateral the observation already refers to is reused with its lower node; else a new
        /// lateral ("LAT") and a connector node ("CON") are added to the context, the connector
        /// named after the main pipe and the lateral's place among the pipe's laterals.
        /// </summary>
        public void Execute(PROJECT project, WCUSEREntities context)
        {
            if (Observation == null || ConnectionNode == null)
                return;

            Guid? mainPipeId = Observation.SECINSP?.INS_Section_FK;
            if (Observation.OBS_LateralSection_REF != null)
                Lateral = context.SECTION.Find(s => s.OBJ_PK == Observation.OBS_LateralSection_REF);
            bool newLateral = Lateral == null;
            if (newLateral)
            {
                Lateral = (SECTION)NewObjectCreatorMethod(typeof(SECTION));
                Lateral.OBJ_Type = "LAT";
                Lateral.OBJ_Project_FK = project.PRJ_PK;
                Lateral.OBJ_Section_REF = mainPipeId;
                context.SECTION.AddObject(Lateral);
            }

            if (Lateral.OBJ_FromNode_REF != null)
                ConnectorNode = context.NODE.Find(n => n.OBJ_PK == Lateral.OBJ_FromNode_REF);
            if (ConnectorNode == null)
            {
                ConnectorNode = (NODE)NewObjectCreatorMethod(typeof(NODE));
                ConnectorNode.OBJ_Type = "CON";
                ConnectorNode.OBJ_Project_FK = project.PRJ_PK;
                context.NODE.AddObject(ConnectorNode);
                int position = context.SECTION.Count(s => s.OBJ_Section_REF == mainPipeId && s.OBJ_Type == "LAT" && s.OBJ_Deleted == null)
                               + (newLateral ? 1 : 0);
                AutoCreateLateralsService.UpdateConnectedLateralNodeNames(context, ForbiddenNames ?? new HashSet<string>(), Observation, Lateral, null, ConnectorNode, position);
            }

            Lateral.OBJ_FromNode_REF = ConnectorNode.OBJ_PK;
            Lateral.OBJ_ToNode_REF = ConnectionNode.OBJ_PK;
            if (newLateral)
                Lateral.OBJ_Key = ConnectorNode.OBJ_Key + "-" + ConnectionNode.OBJ_Key;
        }
    }
}
