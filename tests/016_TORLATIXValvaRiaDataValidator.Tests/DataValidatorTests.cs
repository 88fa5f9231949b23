/*
 * Checks the data validator in several forms. XML rule definitions run against a project database
 * through ProjectValidator and Definition, and single check elements are evaluated directly. The
 * unique-key and pipeline-geometry rules, XSD validation of an XML file, and DataSet-driven
 * structural and rule-table logic are also covered. The Rules constant nests an observation scope
 * inside the section scope, so one file covers inspections and their observations. TestProject
 * provides the database, the files and the ids, and each test disposes it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.ValvaRia.DataValidator.Logic;
using TORLATIX.ValvaRia.DataValidator.WCBased;
using Xunit;
using Rule = TORLATIX.ValvaRia.DataValidator.WCBased.Rule;

namespace TORLATIX.ValvaRia.DataValidator.Tests
{
    public class DataValidatorTests
    {
        /// <summary>
        /// Rule 100 requires INS_Method to be A or B and raises an error. Rule 101 requires OBJ_Key
        /// to be 1 to 4 characters long and only warns. Rule 200 requires each OBS_Distance to be
        /// at least the value tested before it, through $prevvalue, and raises an error.
        /// </summary>
        private const string Rules = @"<wcvalidation>
  <rules scope=""sec"">
    <rule id=""100"" description=""Method""><check field=""INS_Method"" compare=""IN"" value=""A,B""/><fail level=""error"">Unknown method</fail></rule>
    <rule id=""101"" description=""Key""><check field=""OBJ_Key"" compare=""LEN"" from=""1"" to=""4""/><fail level=""warning"">Key too long</fail></rule>
    <rules scope=""obs"">
      <rule id=""200"" description=""Distance""><check field=""OBS_Distance"" compare="">="" value=""$prevvalue""/><fail level=""error"">Distance goes back</fail></rule>
    </rules>
  </rules>
</wcvalidation>";

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ProjectValidatorFlagsFaultyProjectsOnly(bool faulty)
        {
            using (var project = new TestProject())
            {
                // The faulty values break one rule each: Z is neither A nor B, S2-TOO-LONG has 11
                // characters, and the distance 3 fails the $prevvalue check.
                project.AddSections(faulty ? "Z" : "B", faulty ? "S2-TOO-LONG" : "S2", faulty ? 3m : 10m);
                // Open is called twice, once for the data argument and once for the meta argument.
                var validator = new ProjectValidator(project.Open(), new FileInfo(project.WriteFile("Validation_SEC.xml", Rules)), project.Open());

                validator.Validate();

                Assert.NotNull(validator.LastValidationResult);
                // Errors and warnings follow the faulty flag together, since rule 101 only warns
                // while rules 100 and 200 raise errors.
                Assert.Equal(faulty, validator.HasErrors);
                Assert.Equal(faulty, validator.HasWarnings);
                if (faulty)
                {
                    var result = validator.LastValidationResult;
                    // Exactly one failure per rule is expected, sorted so the order in which they
                    // were found does not matter.
                    Assert.Equal(new[] { 100, 101, 200 }, result.Failures.Select(f => f.RuleId).OrderBy(i => i));
                    var inspection1 = result.MainObjects.FindById(TestProject.Inspection1);
                    // Inspection1 has one observation at distance 3, and its only failure is rule
                    // 200, so that failure is attached to the observation row.
                    var observation = Assert.Single(inspection1.GetSubObjectsRows());
                    Assert.Equal(3m, observation.ObsDistance);
                    Assert.Equal(200, Assert.Single(observation.GetFailuresRows()).RuleId);
                    // Inspection2 collects two failures of its own.
                    Assert.Equal(2, result.MainObjects.FindById(TestProject.Inspection2).FailureCount);
                }
                else
                {
                    // A clean run still leaves a result object, but it holds no main objects.
                    Assert.Empty(validator.LastValidationResult.MainObjects);
                }
            }
        }

        [Fact]
        public void ProjectValidatorClearsTheResultAndFlagsWhenTheDatabaseCannotBeRead()
        {
            using (var project = new TestProject())
            {
                project.AddSections("Z", "S2-TOO-LONG", 3m);
                var validator = new ProjectValidator(project.Open(), new FileInfo(project.WriteFile("Validation_SEC.xml", Rules)), project.Open());
                validator.Validate();
                Assert.True(validator.HasErrors);
                // Dropping SECINSP makes the next Validate unable to read. The result and both
                // flags must then be cleared rather than left over from the run before.
                project.Execute("DROP TABLE SECINSP");

                validator.Validate();

                Assert.Null(validator.LastValidationResult);
                Assert.False(validator.HasErrors);
                Assert.False(validator.HasWarnings);
            }
        }

        [Fact]
        public void RepeatedChecksOnOneFieldWithDifferentComparesEachKeepTheirCompare()
        {
            using (var project = new TestProject())
            {
                project.AddSections("B", "S2-TOO-LONG", 10m);
                // NOTEMPTY and LEN both check OBJ_Key. The single failure expected, on
                // Inspection2, comes from the length check, since S2-TOO-LONG is longer than 4
                // characters.
                string rules = @"<wcvalidation>
  <rules scope=""sec""><rule id=""101"" description=""Key""><check field=""OBJ_Key"" compare=""NOTEMPTY""/><check field=""OBJ_Key"" compare=""LEN"" from=""1"" to=""4""/><fail level=""warning"">Key too long</fail></rule></rules>
</wcvalidation>";
                var definition = new Definition(project.WriteFile("Validation_SEC.xml", rules));

                DatasetResult result = definition.DataFromDbConnection(project.Open(), metaConnection: project.Open());

                Assert.Equal(TestProject.Inspection2, Assert.Single(result.Failures).MainObjectId);
            }
        }

        /// <summary>
        /// With RANGE steps 0.5, 2.5 lies on the grid 1, 1.5, 2, 2.5, 3 and passes, while 2.3 does
        /// not. STARTSWITH and ENDSWITH ignore case, since bab and abxy match BA and XY. negate
        /// turns CONTAINS A on BAB into false.
        /// </summary>
        [Theory]
        [InlineData("compare='IN' value='A,B'", "B", true)]
        [InlineData("compare='IN' value='A,B'", "C", false)]
        [InlineData("compare='NOTIN' value='A,B'", "C", true)]
        [InlineData("compare='RANGE' from='1' to='3' steps='0.5'", 2.5, true)]
        [InlineData("compare='RANGE' from='1' to='3' steps='0.5'", 2.3, false)]
        [InlineData("compare='LEN' from='1' to='3'", "ABCD", false)]
        [InlineData("compare='BITON' value='~COMPLETED'", 4L, true)]
        [InlineData("compare='BITON' value='~COMPLETED'", 2L, false)]
        [InlineData("compare='STARTSWITH' value='BA'", "bab", true)]
        [InlineData("compare='ENDSWITH' value='XY'", "abxy", true)]
        [InlineData("compare='CONTAINS' value='A' negate='true'", "BAB", false)]
        [InlineData("compare='EMPTY'", "", true)]
        [InlineData("compare='EQUALS' value='2.5'", 2.5, true)]
        [InlineData("compare='&gt;' value='10'", 9.0, false)]
        [InlineData("compare='FILEEXISTS'", "present.txt", true)]
        [InlineData("compare='FILEEXISTS'", "missing.txt", false)]
        public void CheckFieldEvaluatesEachCompareType(string attributes, object value, bool expected)
        {
            using (var project = new TestProject())
            {
                project.WriteFile("present.txt", "x");
                // FILEEXISTS looks under CurrentProjectRootFolder, so the present.txt written
                // above is found and missing.txt is not.
                var definition = new Definition(project.WriteFile("Validation_SEC.xml", Rules)) { CurrentProjectRootFolder = project.Folder };
                // CheckField needs a Rule, the Rule needs a Scope, and the Scope needs the
                // Definition, so they are linked in that order.
                Scope scope = Scope.GetNamedScope(NamedScopes.SectionInspections);
                scope.Definition = definition;
                var doc = new XmlDocument();
                doc.LoadXml("<check field='INS_Control' " + attributes + "/>");
                var check = new Rule.CheckField(new Rule(scope, 1, "d", "f", true), doc.DocumentElement);

                // Attribute arguments cannot be decimal, so doubles from InlineData are turned
                // into decimal here.
                Assert.Equal(expected, check.Evaluate(value is double d ? (decimal)d : value));
            }
        }

        [Fact]
        public void UniqueKeyRuleFindsDuplicatedNodeIds()
        {
            using (var project = new TestProject())
            {
                Guid a = Guid.NewGuid(), b = Guid.NewGuid();
                // Among live rows, N1 appears twice and N2 once.
                project.Execute("INSERT INTO NODE (OBJ_PK, OBJ_Key, OBJ_SortOrder) VALUES (@p0, 'N1', 1), (@p1, 'N1', 2), (@p2, 'N2', 3)", a, b, Guid.NewGuid());
                // The second N2 row is marked deleted, so it must not count as a duplicate; only a
                // and b are reported.
                project.Execute("INSERT INTO NODE (OBJ_PK, OBJ_Key, OBJ_SortOrder, OBJ_Deleted) VALUES (@p0, 'N2', 4, '2024-01-01')", Guid.NewGuid());

                using (var connection = project.Open())
                {
                    var results = new UniqueKeyRule(true).Proceed(connection, null).ToList();

                    Assert.Equal(new[] { a, b }.OrderBy(g => g), results.Select(r => r.MainObjectPK).OrderBy(g => g));
                    // The text joins the sort order and the key: the N1 row with sort order 2
                    // reads Node No: 2 - N1.
                    Assert.Contains(results, r => r.MainObjectText == "Node No: 2 - N1");
                }
            }
        }

        [Fact]
        public void GeometryRuleReportsPipelineWhose3DLengthDiffers()
        {
            using (var project = new TestProject())
            {
                // The line runs from (0,0,0) to (3,4,12), so its 3D length is √(9 + 16 + 144) =
                // 13, while the section length given is 5. With tolerance 0.1, rule 9001 fails.
                // Method A satisfies the NOTEMPTY rule.
                project.AddSections("A", "S2", 10m, "LINESTRING Z (0 0 0, 3 4 12)", 5m);
                string rules = @"<wcvalidation>
  <rules scope=""sec""><rule id=""100"" description=""Method""><check field=""INS_Method"" compare=""NOTEMPTY""/><fail level=""error"">No method</fail></rule></rules>
  <rules scope=""PipelineGeometry"">
    <rule id=""9001"" description=""3D length""><check field=""Length3D"" compare=""EQUALS"" valuefield=""OBJ_Length"" tolerance=""0.1""/><fail level=""error"">3D length differs from the section length</fail></rule>
  </rules>
</wcvalidation>";
                var definition = new Definition(project.WriteFile("Validation_SEC.xml", rules));

                DatasetResult result = definition.DataFromDbConnection(project.Open(), metaConnection: project.Open());

                var failure = Assert.Single(result.Failures);
                Assert.Equal(9001, failure.RuleId);
                Assert.Equal(TestProject.Inspection2, failure.MainObjectId);
                Assert.Equal(TestProject.Section2, failure.SecLatNodId);
                Assert.True(failure.RulesRow.IsError);
            }
        }

        [Fact]
        public void SchemaComparisonListsErrorsOfTheXml()
        {
            using (var project = new TestProject())
            {
                string xsd = project.WriteFile("s.xsd", @"<xs:schema xmlns:xs=""http://www.w3.org/2001/XMLSchema"">
  <xs:element name=""root""><xs:complexType><xs:sequence><xs:element name=""n"" type=""xs:int"" maxOccurs=""unbounded""/></xs:sequence></xs:complexType></xs:element>
</xs:schema>");
                string xml = project.WriteFile("d.xml", "<root>\n<n>1</n>\n<n>x</n>\n</root>");
                // The caller defines the columns of the error table, and Compare fills its rows
                // using those names.
                var errors = new DataTable();
                foreach (string column in new[] { "No", "Type", "Line", "Position", "Message" })
                {
                    errors.Columns.Add(column);
                }

                DataTable result = new SchemaDataValidationLogic(errors).Compare(xml, xsd);

                DataRow row = Assert.Single(result.Rows.Cast<DataRow>());
                Assert.Equal("Error", row["Type"]);
                Assert.Equal("2", row["Line"]);
            }
        }

        [Fact]
        public void StructuralCheckFindsTwoInspectionsInTheSameDirection()
        {
            // Rule rows and table rows are linked by the integer column rule_id, with level 1 for
            // section and level 2 for secinsp.
            var rulesSet = new DataSet();
            DataTable rule = rulesSet.Tables.Add("rule");
            rule.Columns.Add("ruleId");
            rule.Columns.Add("description");
            rule.Columns.Add("task");
            rule.Columns.Add("rule_id", typeof(int));
            rule.Rows.Add("VR101001", "Inspection directions", "true", 1);
            DataTable table = rulesSet.Tables.Add("table");
            table.Columns.Add("level");
            table.Columns.Add("tableName");
            table.Columns.Add("rule_id", typeof(int));
            table.Rows.Add("1", "section", 1);
            table.Rows.Add("2", "secinsp", 1);

            var data = new DataSet();
            DataTable sections = data.Tables.Add("SECTION");
            sections.Columns.Add("OBJ_PK");
            sections.Columns.Add("OBJ_Key");
            sections.Rows.Add("s1", "S1");
            sections.Rows.Add("s2", "S2");
            DataTable inspections = data.Tables.Add("SECINSP");
            inspections.Columns.Add("INS_Section_FK");
            inspections.Columns.Add("INS_InspectionDir");
            // S1 has two inspections, both in direction 1, while S2 has one in each direction, so
            // only S1 is reported.
            inspections.Rows.Add("s1", "1");
            inspections.Rows.Add("s1", "1");
            inspections.Rows.Add("s2", "1");
            inspections.Rows.Add("s2", "2");
            var errors = new DataTable();
            foreach (string column in new[] { "No", "Type", "Message", "RuleId", "Key", "Table", "PK" })
            {
                errors.Columns.Add(column);
            }

            // The last argument is an empty DataSet, and this check reads nothing from it.
            DataTable result = new StructuralDataValidationLogic(true).StructureDataRulesToDo(data, errors, rulesSet, new DataSet());

            DataRow row = Assert.Single(result.Rows.Cast<DataRow>());
            Assert.Equal("Same inspection direction", row["Message"]);
            Assert.Equal("S1", row["Key"]);
        }

        [Fact]
        public void StructuralCheckFindsAMissingSecondDirection()
        {
            var rulesSet = new DataSet();
            DataTable rule = rulesSet.Tables.Add("rule");
            rule.Columns.Add("ruleId");
            rule.Columns.Add("description");
            rule.Columns.Add("task");
            rule.Columns.Add("rule_id", typeof(int));
            rule.Rows.Add("VR101001", "Inspection directions", "true", 1);
            DataTable table = rulesSet.Tables.Add("table");
            table.Columns.Add("level");
            table.Columns.Add("tableName");
            table.Columns.Add("rule_id", typeof(int));
            table.Rows.Add("1", "section", 1);
            table.Rows.Add("2", "secinsp", 1);

            var data = new DataSet();
            DataTable sections = data.Tables.Add("SECTION");
            sections.Columns.Add("OBJ_PK");
            sections.Columns.Add("OBJ_Key");
            sections.Rows.Add("s1", "S1");
            DataTable inspections = data.Tables.Add("SECINSP");
            inspections.Columns.Add("INS_Section_FK");
            inspections.Columns.Add("INS_InspectionDir");
            inspections.Rows.Add("s1", "1");
            // A null direction on the second inspection is reported as a missing second ending.
            inspections.Rows.Add("s1", null);
            var errors = new DataTable();
            foreach (string column in new[] { "No", "Type", "Message", "RuleId", "Key", "Table", "PK" })
            {
                errors.Columns.Add(column);
            }

            DataTable result = new StructuralDataValidationLogic(true).StructureDataRulesToDo(data, errors, rulesSet, new DataSet());

            DataRow row = Assert.Single(result.Rows.Cast<DataRow>());
            Assert.Equal("Second ending is Missing", row["Message"]);
        }

        [Fact]
        public void CheckFieldComparesWithThePreviousIntegerOrDateValue()
        {
            using (var project = new TestProject())
            {
                var definition = new Definition(project.WriteFile("Validation_SEC.xml", Rules));
                Scope scope = Scope.GetNamedScope(NamedScopes.SectionInspections);
                scope.Definition = definition;
                var doc = new XmlDocument();
                doc.LoadXml("<check field='INS_Control' compare='&gt;=' value='$prevvalue'/>");
                // Both checks come from one element but keep separate previous values.
                var numbers = new Rule.CheckField(new Rule(scope, 1, "d", "f", true), doc.DocumentElement);
                var dates = new Rule.CheckField(new Rule(scope, 2, "d", "f", true), doc.DocumentElement);

                // SetValueToTest stores what $prevvalue compares against. After DBNull and then 3,
                // the value 5 passes (5 >= 3) and 2 fails. After DBNull again, 5 fails, so an
                // empty previous value lets nothing through. Dates compare the same way.
                numbers.SetValueToTest(DBNull.Value);
                numbers.SetValueToTest(3);
                Assert.True(numbers.Evaluate(5));
                Assert.False(numbers.Evaluate(2));
                numbers.SetValueToTest(DBNull.Value);
                Assert.False(numbers.Evaluate(5));
                dates.SetValueToTest(new DateTime(2020, 1, 2));
                Assert.True(dates.Evaluate(new DateTime(2020, 1, 3)));
                Assert.False(dates.Evaluate(new DateTime(2020, 1, 1)));
            }
        }
            /// <summary>
            /// This rule set links table to field to criteria through table_id and field_id, which
            /// the structural tests do not use.
            /// </summary>
            [Fact]
        public void RuleTableFlattensTheCriteriaOfTheNamedRule()
        {
            var rulesSet = new DataSet();
            DataTable rule = rulesSet.Tables.Add("rule");
            rule.Columns.Add("description");
            rule.Columns.Add("task");
            rule.Columns.Add("ruleId");
            rule.Columns.Add("rule_id", typeof(int));
            rule.Rows.Add("Section data", "true", "VR200001", 1);
            DataTable table = rulesSet.Tables.Add("table");
            table.Columns.Add("table_id", typeof(int));
            table.Columns.Add("rule_id", typeof(int));
            table.Columns.Add("tableName");
            table.Rows.Add(10, 1, "SECTION");
            table.Rows.Add(11, 1, "SECINSP");
            DataTable field = rulesSet.Tables.Add("field");
            field.Columns.Add("field_id", typeof(int));
            field.Columns.Add("table_id", typeof(int));
            field.Columns.Add("fieldName");
            field.Rows.Add(100, 10, "OBJ_Key");
            DataTable criteria = rulesSet.Tables.Add("criteria");
            criteria.Columns.Add("field_id", typeof(int));
            criteria.Columns.Add("criterionBinder");
            criteria.Columns.Add("criterionOperator");
            criteria.Columns.Add("criterionValue");
            criteria.Rows.Add(100, "AND", "<>", "");
            var task = new TORLATIX.ValvaRia.DataValidator.Model.Task();

            // The rule is asked for as its id and description joined by a colon and a space, and
            // task.Bool is set from the rule's task column.
            DataTable result = new RuleTable().CreateTableWithRuleValues("VR200001: Section data", task, rulesSet);

            Assert.True(task.Bool);
            Assert.Equal(2, result.Rows.Count);
            // The SECTION row carries its field and criterion, three empty columns and then the
            // rule id. SECINSP has no field, so its row keeps only the table name and an empty
            // ruleId.
            Assert.Equal(new object[] { "SECTION", "OBJ_Key", "AND", "<>", "", "", "", "VR200001" }, result.Rows[0].ItemArray);
            Assert.Equal("SECINSP", result.Rows[1]["tableName"]);
            Assert.Equal("", result.Rows[1]["ruleId"]);
        }
    }
}
