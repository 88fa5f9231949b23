// Generated: the WCUSER model's relationships, declared for EF's attribute-based type loading.
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;

[assembly: EdmRelationship("WCUSERModel", "FK_SECINSP_SECTION", "SECTION", RelationshipMultiplicity.One, typeof(SECTION), "SECINSP", RelationshipMultiplicity.Many, typeof(SECINSP), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_NODINSP_NODE", "NODE", RelationshipMultiplicity.One, typeof(NODE), "NODINSP", RelationshipMultiplicity.Many, typeof(NODINSP), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_SECOBS_SECINSP", "SECINSP", RelationshipMultiplicity.One, typeof(SECINSP), "SECOBS", RelationshipMultiplicity.Many, typeof(SECOBS), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_NODOBS_NODINSP", "NODINSP", RelationshipMultiplicity.One, typeof(NODINSP), "NODOBS", RelationshipMultiplicity.Many, typeof(NODOBS), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_SECOBSMM_SECOBS", "SECOBS", RelationshipMultiplicity.One, typeof(SECOBS), "SECOBSMM", RelationshipMultiplicity.Many, typeof(SECOBSMM), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_NODOBSMM_NODOBS", "NODOBS", RelationshipMultiplicity.One, typeof(NODOBS), "NODOBSMM", RelationshipMultiplicity.Many, typeof(NODOBSMM), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_NODPART_NODE", "NODE", RelationshipMultiplicity.One, typeof(NODE), "NODPART", RelationshipMultiplicity.Many, typeof(NODPART), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_NODENTRY_NODE", "NODE", RelationshipMultiplicity.One, typeof(NODE), "NODENTRY", RelationshipMultiplicity.Many, typeof(NODENTRY), true)]
[assembly: EdmRelationship("WCUSERModel", "FK_JOBVAR_JOB", "JOB", RelationshipMultiplicity.ZeroOrOne, typeof(JOB), "JOBVAR", RelationshipMultiplicity.Many, typeof(JOBVAR), true)]
