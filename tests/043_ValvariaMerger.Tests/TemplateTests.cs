/*
 * Tests template-driven helpers against a template catalog and a cross-standards file that the
 * static constructor writes once per process. The helpers are node part precision, the
 * cross-standards merge rule, the inspection filter's SQL, and the project information counts. The
 * constructor serializes two templates into a temp catalog folder and points
 * TemplateCatalogProvider at it. It also writes CrossStandards.json under App_Data/Config beside
 * the adapter's assembly. The tests then only read these files or project databases made through
 * MergeTestBase.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.CrossStandards;
using Valvaria.Merger.Helper;
using Valvaria.Merger.Helpers;
using Valvaria.Merger.ProjectCrossStandard;
using Valvaria.Merger.ProjectValidators;

namespace Valvaria.Merger.Tests;

/// <summary>
/// Template units from the template catalog, the cross-standards check from its JSON file, the
/// inspection filter and the project information.
/// </summary>
public class TemplateTests : MergeTestBase
{
    /// <summary>
    /// These fixed ids let the InlineData refer to templates as strings. The cross-standards test
    /// builds its ids from their last two hex digits.
    /// </summary>
    private static readonly Guid PartTemplate = Guid.Parse("00000000-0000-0000-0000-0000000000a1");
    private static readonly Guid ImperialTemplate = Guid.Parse("00000000-0000-0000-0000-0000000000a2");
    private static readonly Guid En1 = Guid.Parse("00000000-0000-0000-0000-0000000000e1");
    private static readonly Guid En2 = Guid.Parse("00000000-0000-0000-0000-0000000000e2");
    private static readonly Guid Pacp = Guid.Parse("00000000-0000-0000-0000-0000000000f1");
    private static readonly Guid Other = Guid.Parse("00000000-0000-0000-0000-0000000000c1");

    static TemplateTests()
    {
        // The catalog folder and the cross-standards file are read once a process, so both are
        // laid down before first use. The JSON sits where the adapter looks without a shared folder.
        var catalog = Directory.CreateTempSubdirectory("templates").FullName;
        var serializer = new XmlSerializer(typeof(WCTemplate));
        foreach (var template in new[]
                 {
                     new WCTemplate { Id = PartTemplate, Views = [new TemplateView { Name = "detail_n_part", Columns = [new TemplateColumn { BoundProperty = new TemplateBoundProperty { PropertyName = "NOP_Size1" }, Unit = TemplateUnits.CENTI_METERS }] }] },
                     new WCTemplate { Id = ImperialTemplate, SupportedIdentifiers = [new TemplateIdentifier { SystemOfUnits = TemplateSystemOfUnits.Imperial }] },
                 })
        {
            // Each template file is named after its Id, with an .xml extension.
            using var file = File.Create(Path.Combine(catalog, template.Id + ".xml"));
            serializer.Serialize(file, template);
        }

        TemplateCatalogProvider.TemplateFolder = catalog;
        var config = Path.Combine(Path.GetDirectoryName(typeof(CrossStandardsAdapter).Assembly.Location)!, "App_Data", "Config");
        Directory.CreateDirectory(config);
        // EN groups templates e1 and e2, PACP holds f1, and a single rule allows PACP sources to
        // merge into EN targets.
        File.WriteAllText(Path.Combine(config, "CrossStandards.json"), JsonConvert.SerializeObject(new CrossStandardsConfiguration
        {
            Standards = [new StandardDefinition { Name = "EN", Templates = [En1, En2] }, new StandardDefinition { Name = "PACP", Templates = [Pacp] }],
            CrossStandards = [new CrossStandardDefinition { Source = "PACP", Target = "EN" }],
        }));
    }

    /// <summary>
    /// a1 has column NOP_Size1 in centimeters and expects 10. a2 declares only an imperial system
    /// and expects one third. b9 is not in the catalog and expects 0.1.
    /// </summary>
    [Theory]
    [InlineData("00000000-0000-0000-0000-0000000000a1", 10)]
    [InlineData("00000000-0000-0000-0000-0000000000a2", 0.3333333333333333333333333333)]
    [InlineData("00000000-0000-0000-0000-0000000000b9", 0.1)]
    public void NodePartPrecision_FollowsTheColumnUnitElseTheTemplateSystem(string templateId, double expected) =>
        Assert.Equal((decimal)expected, UnitsHelper.ToPrecision(UnitsHelper.GetNodePartPrecision(Guid.Parse(templateId))), 10);

    /// <summary>
    /// The cases are: both sides empty; the same template; two templates of one standard; a PACP
    /// source into an EN target, allowed by the rule; the reverse direction, not allowed; and c1,
    /// which belongs to no standard.
    /// </summary>
    [Theory]
    [InlineData(null, null, true)]
    [InlineData("e1", "e1", true)]
    [InlineData("e1", "e2", true)]
    [InlineData("e1", "f1", true)]
    [InlineData("f1", "e1", false)]
    [InlineData("e1", "c1", false)]
    public void CrossStandardsFile_DecidesWhichTemplatesMayMerge(string? target, string? source, bool expected)
    {
        // Turns a two-digit suffix into one job template with that id, or into an empty list for
        // null.
        List<TemplateInfo> Templates(string? id) => id is null ? [] : [new TemplateInfo { JOB_DefSectionTpl_REF = Guid.Parse("00000000-0000-0000-0000-0000000000" + id) }];

        var adapter = CrossStandardsAdapterProvider.CreateCrossStandardsAdapter();

        // The expected path uses backslashes, so this assertion assumes Windows separators.
        Assert.EndsWith(@"App_Data\Config\CrossStandards.json", CrossStandardsServiceProvider.ConfigPath);
        Assert.Equal(expected, adapter.IsCrossStandardMergeValid(Templates(target), Templates(source)));
    }

    [Fact]
    public void InspectionFilter_DropsSupersededAndCompletedCleanings()
    {
        var sectionId = Guid.NewGuid();
        var project = CreateProject("A", ("S1", sectionId));
        // Each tuple gives the key, INS_Type and INS_Control. Of the four rows, only I2 and I4 are
        // expected to pass the filter.
        foreach (var (key, type, control) in new[] { ("I1", "CLN", 2), ("I2", "CLN", 1), ("I3", "INS", 4), ("I4", "INS", 2) })
        {
            Execute(project, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_Type, INS_Control) VALUES (@id, @sectionId, @key, @type, @control)",
                new { id = Guid.NewGuid(), sectionId, key, type, control });
        }

        var filter = InspectionHelper.CreateInspectionFilterBuilder();

        // Build gives the WHERE condition and Parameters its bound values, so both go to the query
        // together.
        Assert.Equal(["I2", "I4"], Query<string>(project, "SELECT INS_Key FROM SECINSP WHERE " + filter.Build() + " ORDER BY INS_Key", filter.Parameters));
    }

    [Fact]
    public void ProjectInformation_CountsTheProjectDatabase()
    {
        var project = CreateProject("A", ("S1", Guid.NewGuid()), ("S2", Guid.NewGuid()), ("L1", Guid.NewGuid()));
        // One of the three sections becomes a lateral, which gives the expected 2 sections and 1
        // lateral.
        Execute(project, "UPDATE SECTION SET OBJ_Type = 'LAT' WHERE OBJ_Key = 'L1'");
        Execute(project, "INSERT INTO USRVER (VER_PK, VER_Version, VER_Date) VALUES (@id, '9.2', '2024-01-01')", new { id = Guid.NewGuid() });

        var info = project.GetProjectInformation();

        // The total of 5 matches the rows this test writes: one PROJECT, three SECTION and one
        // USRVER.
        Assert.Equal(("VxSqLite", "9.2", "2", "1", "0", "5"), (info.ProjectType, info.SchemaVersion, info.SectionsCount, info.LateralsCount, info.NodesCount, info.TotalRecordsCount));
        Assert.Equal(3, info.UserDatabaseRecordCounts.Single(c => c.TableName == "SECTION").RecordCount);
        // SQLite in WAL mode grows the file only when the last pooled connection checkpoints, so the unit varies.
        Assert.Matches(@"^\d+(\.\d)? (KB|MB)$", info.DatabaseSize);
    }
}
