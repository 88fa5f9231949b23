/*
 * Checks that merging one EditModelChanges into another folds entries by entity: the node added to
 * both sets with all flags false ends up as a single modified user row. The two sections, both
 * with the second flag set, land together among the added rows, and the meta side stays empty.
 */
using System;
using System.Data.Entity;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    public class EditModelChangesTests
    {
        [Fact]
        public void MergingKeepsARowEditedInBothOnceAndAppendsAddedRows()
        {
            // Both sets share this key, so they describe the same node.
            Guid nodeId = Guid.NewGuid();
            var first = new EditModelChanges();
            first.Add(new NODE { OBJ_PK = nodeId }, false, false, false);
            first.Add(new SECTION { OBJ_PK = Guid.NewGuid() }, false, true, true);
            var second = new EditModelChanges();
            second.Add(new NODE { OBJ_PK = nodeId }, false, false, false);
            second.Add(new SECTION { OBJ_PK = Guid.NewGuid() }, false, true, false);

            first.Add(second);

            // One entry, not two: the node with key nodeId is in both sets but counts once after
            // the merge.
            Assert.Single(first.UserDBObjects[EntityState.Modified]);
            Assert.Equal(2, first.UserDBObjects[EntityState.Added].Count);
            Assert.Empty(first.UserDBObjects[EntityState.Deleted]);
            Assert.Empty(first.MetaDBObjects[EntityState.Modified]);
        }
    }
}
