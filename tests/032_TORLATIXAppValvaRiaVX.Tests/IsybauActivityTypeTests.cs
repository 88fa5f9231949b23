/*
 * Registers the "ISYBAU 2017" standard logic on a SQLite project's user database. Nodes are saved
 * through SaveAndSendMessages, and each node's stored OBJ_ActivityType is then checked. A new node
 * must get GeometryCreation. A recorded node that is edited must get CoordinationOrMissingData,
 * and one announced as moved through the coordinates-changed message must get CoordinateUpdate.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Types;
using TORLATIX.ValvaRia.Helpers;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The ISYBAU handler registered for a SQLite project marks saved nodes for the export by what
    /// was done to them.
    /// </summary>
    public class IsybauActivityTypeTests : IDisposable
    {
        private readonly WCProject _project;

        public IsybauActivityTypeTests()
        {
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxisy-" + Guid.NewGuid().ToString("N")), "IS");
            // Unregistered in Dispose, so saves in other tests don't run through this handler.
            StandardSpecificLogic.Register("ISYBAU 2017", _project.UserDatabase);
        }

        public void Dispose()
        {
            StandardSpecificLogic.UnregisterAll();
            _project.UserDatabase.Dispose();
        }

        /// <summary>
        /// A node without an EntityKey is attached first; the same instance is returned so later
        /// edits change the tracked entity.
        /// </summary>
        private NODE Save(NODE node) =>
            _project.UserDatabase.ExecuteFunc(c => { if (node.EntityKey == null) c.NODE.AddObject(node); c.SaveAndSendMessages(); return node; });

        /// <summary>
        /// Reads back only the stored activity type by primary key.
        /// </summary>
        private int? Stored(NODE node) =>
            _project.UserDatabase.ExecuteFunc(c => c.NODE.Where(n => n.OBJ_PK == node.OBJ_PK).Select(n => n.OBJ_ActivityType).Single());

        /// <summary>
        /// Saved once, then marked Recorded and committed, so that later saves start from a
        /// recorded node.
        /// </summary>
        private NODE Recorded(string key)
        {
            NODE node = Save(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = _project.ThisProject.PRJ_PK, OBJ_Key = key });
            node.OBJ_ActivityType = (int)ActivityType.Recorded;
            _project.UserDatabase.Commit();
            return node;
        }

        [Fact]
        public void NewNodesAreCreatedEditedOnesMissingDataAndMovedOnesCoordinateUpdates()
        {
            NODE created = Save(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = _project.ThisProject.PRJ_PK, OBJ_Key = "N1" });
            NODE edited = Recorded("N2");
            NODE moved = Recorded("N3");

            edited.OBJ_Memo = "lid replaced";
            Save(edited);
            // The message goes out before the save, so the moved node's save is expected to yield
            // CoordinateUpdate rather than the plain edit result.
            Messaging.SpreadMessage(this, Messages.NodeCoordinatesChanged, moved);
            moved.OBJ_Memo = "surveyed";
            Save(moved);

            Assert.Equal((int)ActivityType.GeometryCreation, Stored(created));
            Assert.Equal((int)ActivityType.CoordinationOrMissingData, Stored(edited));
            Assert.Equal((int)ActivityType.CoordinateUpdate, Stored(moved));
        }
    }
}
