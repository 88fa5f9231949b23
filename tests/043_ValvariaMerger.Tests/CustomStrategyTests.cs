/*
 * Each test builds two SQLite projects that share one section, node, job and invoice, adds its own
 * rows to both through a callback, and merges them into a new project with a single custom merge
 * strategy. It then queries the merged project to see which copies of those rows survived.
 * MergeAsync is the one path every test takes: it seeds the shared rows, calls the callback with 0
 * for the target and 1 for the source, and passes the strategies to the merger through
 * MergerOptions. Tests choose their per-project values from that index.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Project;

namespace Valvaria.Merger.Tests;

/// <summary>
/// The strategies the merger application adds (CustomMergeStrategyFactory), each in a merge of two
/// SQLite projects into a new one.
/// </summary>
public class CustomStrategyTests : MergeTestBase
{
    /// <summary>
    /// These ids are inserted into both projects, so the merger sees the same section, node, job
    /// and invoice on each side. The rows each test adds point at them through foreign keys.
    /// </summary>
    private static readonly Guid SectionId = Guid.NewGuid();
    private static readonly Guid NodeId = Guid.NewGuid();
    private static readonly Guid JobId = Guid.NewGuid();
    private static readonly Guid InvoiceId = Guid.NewGuid();

    /// <summary>
    /// Two projects sharing a section, a node, a job and an invoice (same keys and ids); each gets
    /// its own rows through fill.
    /// </summary>
    private async Task<IValvariaProject> MergeAsync(Action<IValvariaProject, int> fill, params IMergeStrategy[] strategies)
    {
        // Both projects get section S1 under the same id, so S1 is one shared row rather than two
        // clashing ones.
        var target = CreateProject("A", ("S1", SectionId));
        var source = CreateProject("B", ("S1", SectionId));
        // The fill callback receives this counter, 0 for the target and 1 for the source; tests
        // use it to give the two projects different values.
        int order = 0;
        foreach (var project in new[] { target, source })
        {
            Execute(project, "INSERT INTO NODE (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type) VALUES (@NodeId, (SELECT PRJ_PK FROM PROJECT), 'N1', 'NOD')", new { NodeId });
            Execute(project, "INSERT INTO JOB (JOB_PK, JOB_Key) VALUES (@JobId, 'J1')", new { JobId });
            // The invoice names the shared job both as its owner and as its invoice-to reference.
            Execute(project, "INSERT INTO JOBINVOICE (JI_PK, JI_Job_FK, JI_InvoiceTo_REF) VALUES (@InvoiceId, @JobId, @JobId)", new { InvoiceId, JobId });
            fill(project, order++);
        }

        // The strategies reach the merger only through CustomMergeStrategies; the result is a new
        // project named "M".
        var options = new MergerOptions { CustomMergeStrategies = strategies };
        return await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);
    }

    [Fact]
    public async Task OrderColumn_KeepsTheCopyWithTheHighestStatusOverTheNewest()
    {
        var positionId = Guid.NewGuid();
        // The target stores status "B" and the source stores "A". Descending order on
        // POS_GAEBStatus should keep "B", even though the source is the later project.
        var merged = await MergeAsync((p, i) => Execute(p, "INSERT INTO JOBPOS (POS_PK, POS_Job_FK, POS_GAEBStatus) VALUES (@positionId, @JobId, @status)", new { positionId, JobId, status = i == 0 ? "B" : "A" }),
            new OrderColumnMergeStrategy("JOBPOS", new OrderColumnMergeStrategy.OrderColumn { ColumnName = "POS_GAEBStatus", Ordering = OrderColumnMergeStrategy.Ordering.Descending }));

        Assert.Equal(["B"], Query<string>(merged, "SELECT POS_GAEBStatus FROM JOBPOS"));
    }

    [Fact]
    public async Task JobInvoicePosition_MergesPositionsOfOneJobPositionButNotFreeOnes()
    {
        var jobPositionId = Guid.NewGuid();
        var merged = await MergeAsync((p, _) =>
            {
                // Each project adds one position that references the same jobPositionId and one
                // free position with no reference. The two referenced copies should merge into one
                // row, while both free rows are kept, giving counts of 1 and 2.
                Execute(p, "INSERT INTO JOBINVPOS (POS_PK, POS_JobInvoice_FK, POS_JobPos_REF) VALUES (@id, @InvoiceId, @jobPositionId)", new { id = Guid.NewGuid(), InvoiceId, jobPositionId });
                Execute(p, "INSERT INTO JOBINVPOS (POS_PK, POS_JobInvoice_FK) VALUES (@id, @InvoiceId)", new { id = Guid.NewGuid(), InvoiceId });
            },
            new JobInvoicePositionMergeStrategy());

        Assert.Equal(1, Query<int>(merged, "SELECT COUNT(*) FROM JOBINVPOS WHERE POS_JobPos_REF IS NOT NULL").Single());
        Assert.Equal(2, Query<int>(merged, "SELECT COUNT(*) FROM JOBINVPOS WHERE POS_JobPos_REF IS NULL").Single());
    }

    [Fact]
    public async Task Type_DropsADeletedRowOfTheKeysOldType()
    {
        var merged = await MergeAsync((p, i) =>
            {
                // Only the source adds a second S1 row, of type LAT and marked deleted. The merge
                // should drop it and leave the single SEC section.
                if (i == 1)
                {
                    Execute(p, "INSERT INTO SECTION (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type, OBJ_Deleted) VALUES (@id, (SELECT PRJ_PK FROM PROJECT), 'S1', 'LAT', '2024-01-01')", new { id = Guid.NewGuid() });
                }
            },
            new TypeMergeStrategy("SECTION", "OBJ_Key", "OBJ_Type"));

        Assert.Equal(["SEC"], Query<string>(merged, "SELECT OBJ_Type FROM SECTION"));
    }

    [Theory]
    [InlineData(1.04, 1)]
    [InlineData(1.30, 2)]
    public async Task DifferentialTolerance_MergesPartsWhoseSizesDifferLessThanTheTolerance(decimal sourceSize, int expectedParts)
    {
        // The target part has size 1.00 and the source part has sourceSize, with a tolerance of
        // 0.1. For 1.04 the difference is 0.04, which is below the tolerance, so the two parts
        // merge into one. For 1.30 the difference is 0.30, so both parts stay.
        var merged = await MergeAsync((p, i) => Execute(p, "INSERT INTO NODPART (NOP_PK, NOP_Node_FK, NOP_Key, NOP_Type, NOP_Shape, NOP_Size1) VALUES (@id, @NodeId, 'P1', 'T', 'R', @size)",
                new { id = Guid.NewGuid(), NodeId, size = i == 0 ? 1.00m : sourceSize }),
            new DifferentialToleranceMergeStrategy("NODPART", "NOP_Node_FK", "NOP_Key", "NOP_Type", "NOP_Shape", new DifferentialToleranceMergeStrategy.UniqueColumn("NOP_Size1", tolerance: 0.1m)));

        Assert.Equal(expectedParts, Query<int>(merged, "SELECT COUNT(*) FROM NODPART WHERE NOP_Deleted IS NULL").Single());
    }

    [Fact]
    public async Task Singleton_KeepsOnlyTheNewestFlaggedInspectionOfASection()
    {
        var merged = await MergeAsync((p, i) =>
            {
                // Each project adds a flagged inspection (INS_Control 1024, keys I0 and I1) and an
                // unflagged one (0, keys U0 and U1), with start year 2020 for the target and 2021
                // for the source. Only the newer flagged inspection, I1, should survive, while
                // both unflagged ones are kept.
                Execute(p, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_Control, INS_StartDate) VALUES (@id, @SectionId, @key, 1024, @date)",
                    new { id = Guid.NewGuid(), SectionId, key = "I" + i, date = new DateTime(2020 + i, 1, 1) });
                Execute(p, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_Control, INS_StartDate) VALUES (@id, @SectionId, @key, 0, @date)",
                    new { id = Guid.NewGuid(), SectionId, key = "U" + i, date = new DateTime(2020 + i, 1, 1) });
            },
            new SingletonMergeStrategy("SECINSP", ["INS_StartDate", "INS_StartTime"], ["INS_Control", "INS_Section_FK"], new BitCheckCondition { ColumnName = "INS_Control", Value = 1024, Type = ComparisonType.EQUAL }));

        Assert.Equal(["I1", "U0", "U1"], Query<string>(merged, "SELECT INS_Key FROM SECINSP WHERE INS_Deleted IS NULL ORDER BY INS_Key"));
    }

    [Fact]
    public async Task Singleton_WithATextCondition_KeepsOnlyTheNewestMatchingInspectionOfASection()
    {
        var merged = await MergeAsync((p, i) =>
            {
                // This is the same layout as the bit-check test, but the condition matches on the
                // text "Final": the older Final row, F0, should be dropped, and both Draft rows
                // should stay.
                Execute(p, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_State, INS_StartDate) VALUES (@id, @SectionId, @key, 'Final', @date)",
                    new { id = Guid.NewGuid(), SectionId, key = "F" + i, date = new DateTime(2020 + i, 1, 1) });
                Execute(p, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_State, INS_StartDate) VALUES (@id, @SectionId, @key, 'Draft', @date)",
                    new { id = Guid.NewGuid(), SectionId, key = "D" + i, date = new DateTime(2020 + i, 1, 1) });
            },
            new SingletonMergeStrategy("SECINSP", ["INS_StartDate", "INS_StartTime"], ["INS_State", "INS_Section_FK"], new ValueCondition { ColumnName = "INS_State", Value = "Final" }));

        Assert.Equal(["D0", "D1", "F1"], Query<string>(merged, "SELECT INS_Key FROM SECINSP WHERE INS_Deleted IS NULL ORDER BY INS_Key"));
    }
}
