/*
 * Holds the output of a validation run as a DataSet of five typed tables: MainObjects, SubObjects
 * below them, SubObjects2 below those, Rules, and Failures. Each Failures row points at a rule and
 * at objects of the three levels. The constructor creates the tables, adds them to the set and
 * only then links them by six named relations. Every table class builds its columns through
 * ResultTable.AddColumn, keeps a reference to each column and makes the table create its own row
 * class. The row classes read and write values through those references and follow the relations
 * by name to reach parent and child rows.
 */
using System;
using System.Data;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    /// <summary>
    /// Typed result of a validation run: the validated main objects (inspections), their sub
    /// objects (observations, positions, parts…) and sub objects of those (medias), the rules that
    /// failed and one failure row per failed rule and object.
    /// </summary>
    public partial class DatasetResult : DataSet
    {
        public DatasetResult()
        {
            // DataSetName becomes the root element name when the set is written as XML.
            DataSetName = "DatasetResult";
            // Each table is created once here and exposed through a getter-only property, so
            // callers always see the instances held in Tables.
            MainObjects = new MainObjectsDataTable();
            SubObjects = new SubObjectsDataTable();
            SubObjects2 = new SubObjects2DataTable();
            Failures = new FailuresDataTable();
            Rules = new RulesDataTable();
            // Tables join the set before any relation is added, since each relation below links
            // two tables of this set.
            Tables.Add(MainObjects);
            Tables.Add(SubObjects);
            Tables.Add(SubObjects2);
            Tables.Add(Failures);
            Tables.Add(Rules);

            // The relations carry no constraints: virtual rows and failures may be added in any
            // order.
            Relations.Add(new DataRelation("MainObjects_Failures", MainObjects.IdColumn, Failures.MainObjectIdColumn, false));
            // These relation names are the keys the row classes pass to GetChildRows and
            // GetParentRow. A name changed here must be changed there too.
            Relations.Add(new DataRelation("MainObjects_SubObjects", MainObjects.IdColumn, SubObjects.MainObjectIdColumn, false));
            // A failure may name a main object, a sub object and a second-level sub object at
            // once, and each relation follows one of those columns.
            Relations.Add(new DataRelation("SubObjects_Failures", SubObjects.IdColumn, Failures.SubObjectIdColumn, false));
            Relations.Add(new DataRelation("SubObjects_SubObjects2", SubObjects.IdColumn, SubObjects2.SubObjectIdColumn, false));
            Relations.Add(new DataRelation("SubObjects2_Failures", SubObjects2.IdColumn, Failures.SubObject2IdColumn, false));
            // Failures.RuleId refers to Rules.Id. Without a constraint a failure may be added
            // before its rule, and until then its RulesRow is null.
            Relations.Add(new DataRelation("Rules_Failures", Rules.IdColumn, Failures.RuleIdColumn, false));
        }

        public MainObjectsDataTable MainObjects { get; }

        public SubObjectsDataTable SubObjects { get; }

        public SubObjects2DataTable SubObjects2 { get; }

        public FailuresDataTable Failures { get; }

        public RulesDataTable Rules { get; }

        /// <summary>
        /// Base of the typed tables: columns get a default so typed getters never meet DBNull,
        /// except where the column is nullable on purpose.
        /// </summary>
        public abstract class ResultTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// This name is the table's key in the set's Tables collection and its element name in
            /// XML output.
            /// </summary>
            protected ResultTable(string tableName)
            {
                TableName = tableName;
            }

            /// <summary>
            /// A null defaultValue leaves DBNull as the column default, so such a column (the ids)
            /// stays empty until it is set. Any other value, even "", 0 or false, becomes the value
            /// each new row starts with.
            /// </summary>
            protected DataColumn AddColumn(string name, Type type, object defaultValue)
            {
                DataColumn column = Columns.Add(name, type);
                if (defaultValue != null)
                {
                    column.DefaultValue = defaultValue;
                }
                return column;
            }

            /// <summary>
            /// Reports TRow as the row class, matching the rows NewRowFromBuilder creates in each
            /// derived table.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);
        }

        public class MainObjectsDataTable : ResultTable<MainObjectsRow>
        {
            public MainObjectsDataTable() : base("MainObjects")
            {
                // Id has no default. Reading Id from a row where it was never set throws
                // InvalidCastException, since DBNull cannot be unboxed to Guid.
                IdColumn = AddColumn("Id", typeof(Guid), null);
                TextColumn = AddColumn("Text", typeof(string), "");
                // The three counters start at 0 and are plain stored values. No code here counts
                // them from the Failures table.
                FailureCountColumn = AddColumn("FailureCount", typeof(int), 0);
                ErrorsCountColumn = AddColumn("ErrorsCount", typeof(int), 0);
                WarningsCountColumn = AddColumn("WarningsCount", typeof(int), 0);
                IsVirtualColumn = AddColumn("IsVirtual", typeof(bool), false);
                // The DateTime.MinValue default keeps the DateTime getter from meeting DBNull on a
                // row without a time stamp.
                TimeStampColumn = AddColumn("TimeStamp", typeof(DateTime), DateTime.MinValue);
                // Guid.Empty, 0 and "" are the defaults of these columns, so a fresh row reads
                // those values instead of throwing.
                SecLatNodIdColumn = AddColumn("SecLatNodId", typeof(Guid), Guid.Empty);
                SecLatNodNoColumn = AddColumn("SecLatNodNo", typeof(int), 0);
                SecLatNodeKeyColumn = AddColumn("SecLatNodeKey", typeof(string), "");
                InspectionNoColumn = AddColumn("InspectionNo", typeof(int), 0);
            }

            public DataColumn IdColumn { get; }
            public DataColumn TextColumn { get; }
            public DataColumn FailureCountColumn { get; }
            public DataColumn ErrorsCountColumn { get; }
            public DataColumn WarningsCountColumn { get; }
            public DataColumn IsVirtualColumn { get; }
            public DataColumn TimeStampColumn { get; }
            public DataColumn SecLatNodIdColumn { get; }
            public DataColumn SecLatNodNoColumn { get; }
            public DataColumn SecLatNodeKeyColumn { get; }
            public DataColumn InspectionNoColumn { get; }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder, so the cast always holds. The row stays
            /// detached until AddMainObjectsRow is called.
            /// </summary>
            public MainObjectsRow NewMainObjectsRow() => (MainObjectsRow)NewRow();

            public void AddMainObjectsRow(MainObjectsRow row) => Rows.Add(row);

            /// <summary>
            /// Rows.Remove takes the row out at once instead of marking it deleted. Sub objects and
            /// failures that name its Id stay in their tables, because the relations carry no
            /// constraints, and they then find no parent.
            /// </summary>
            public void RemoveMainObjectsRow(MainObjectsRow row) => Rows.Remove(row);

            public MainObjectsRow FindById(Guid id) => (MainObjectsRow)Rows.Find(id);

            /// <summary>
            /// DataTable calls this for every new row, so each row of this table is a
            /// MainObjectsRow and the casts in the typed methods hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MainObjectsRow(builder);
        }

        public class SubObjectsDataTable : ResultTable<SubObjectsRow>
        {
            public SubObjectsDataTable() : base("SubObjects")
            {
                IdColumn = AddColumn("Id", typeof(Guid), null);
                // MainObjectId has no default. A sub object whose MainObjectId is unset or names
                // no main object appears in no MainObjectsRow.GetSubObjectsRows.
                MainObjectIdColumn = AddColumn("MainObjectId", typeof(Guid), null);
                TextColumn = AddColumn("Text", typeof(string), "");
                FailureCountColumn = AddColumn("FailureCount", typeof(int), 0);
                ObsNoColumn = AddColumn("ObsNo", typeof(int), 0);
                ObsCodeColumn = AddColumn("ObsCode", typeof(string), "");
                // ObsDistance is a decimal with default 0m, so an unset distance reads as 0.
                ObsDistanceColumn = AddColumn("ObsDistance", typeof(decimal), 0m);
            }

            public DataColumn IdColumn { get; }
            public DataColumn MainObjectIdColumn { get; }
            public DataColumn TextColumn { get; }
            public DataColumn FailureCountColumn { get; }
            public DataColumn ObsNoColumn { get; }
            public DataColumn ObsCodeColumn { get; }
            public DataColumn ObsDistanceColumn { get; }

            public SubObjectsRow NewSubObjectsRow() => (SubObjectsRow)NewRow();

            public void AddSubObjectsRow(SubObjectsRow row) => Rows.Add(row);

            public SubObjectsRow FindById(Guid id) => (SubObjectsRow)Rows.Find(id);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SubObjectsRow(builder);
        }

        public class SubObjects2DataTable : ResultTable<SubObjects2Row>
        {
            public SubObjects2DataTable() : base("SubObjects2")
            {
                IdColumn = AddColumn("Id", typeof(Guid), null);
                // SubObjectId links the row to its SubObjectsRow through SubObjects_SubObjects2
                // and, like Id, has no default.
                SubObjectIdColumn = AddColumn("SubObjectId", typeof(Guid), null);
                TextColumn = AddColumn("Text", typeof(string), "");
                FailureCountColumn = AddColumn("FailureCount", typeof(int), 0);
            }

            public DataColumn IdColumn { get; }
            public DataColumn SubObjectIdColumn { get; }
            public DataColumn TextColumn { get; }
            public DataColumn FailureCountColumn { get; }

            public SubObjects2Row NewSubObjects2Row() => (SubObjects2Row)NewRow();

            public void AddSubObjects2Row(SubObjects2Row row) => Rows.Add(row);

            public SubObjects2Row FindById(Guid id) => (SubObjects2Row)Rows.Find(id);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SubObjects2Row(builder);
        }

        public class FailuresDataTable : ResultTable<FailuresRow>
        {
            public FailuresDataTable() : base("Failures")
            {
                // Failure ids come from the table: with seed 1 and the default step of 1, the
                // first row gets 1 and the second gets 2. FailuresRow.Id has no setter.
                IdColumn = AddColumn("Id", typeof(int), null);
                IdColumn.AutoIncrement = true;
                IdColumn.AutoIncrementSeed = 1;
                MainObjectIdColumn = AddColumn("MainObjectId", typeof(Guid), null);
                // Both sub ids stay DBNull for a failure on the main object itself, and the typed
                // properties read them as null.
                SubObjectIdColumn = AddColumn("SubObjectId", typeof(Guid), null);
                SubObject2IdColumn = AddColumn("SubObject2Id", typeof(Guid), null);
                // RuleId has no default. Reading it before it is set throws InvalidCastException,
                // because DBNull cannot be unboxed to int.
                RuleIdColumn = AddColumn("RuleId", typeof(int), null);
                SecLatNodIdColumn = AddColumn("SecLatNodId", typeof(Guid), Guid.Empty);
                // IsError and IsWarning are independent flags, both false by default. No code here
                // keeps them mutually exclusive.
                IsErrorColumn = AddColumn("IsError", typeof(bool), false);
                IsWarningColumn = AddColumn("IsWarning", typeof(bool), false);
                // FieldName defaults to "", so an unset field name reads as an empty string, not
                // null.
                FieldNameColumn = AddColumn("FieldName", typeof(string), "");
            }

            public DataColumn IdColumn { get; }
            public DataColumn MainObjectIdColumn { get; }
            public DataColumn SubObjectIdColumn { get; }
            public DataColumn SubObject2IdColumn { get; }
            public DataColumn RuleIdColumn { get; }
            public DataColumn SecLatNodIdColumn { get; }
            public DataColumn IsErrorColumn { get; }
            public DataColumn IsWarningColumn { get; }
            public DataColumn FieldNameColumn { get; }

            public FailuresRow NewFailuresRow() => (FailuresRow)NewRow();

            public void AddFailuresRow(FailuresRow row) => Rows.Add(row);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FailuresRow(builder);
        }

        public class RulesDataTable : ResultTable<RulesRow>
        {
            public RulesDataTable() : base("Rules")
            {
                // Id has no default. It is the value Failures.RuleId refers to through
                // Rules_Failures.
                IdColumn = AddColumn("Id", typeof(int), null);
                DescriptionColumn = AddColumn("Description", typeof(string), "");
                FailureTextColumn = AddColumn("FailureText", typeof(string), "");
                // FailureCount and the flags below are plain stored values that start at 0 or
                // false. Nothing here derives them from the failure rows.
                FailureCountColumn = AddColumn("FailureCount", typeof(int), 0);
                IsErrorColumn = AddColumn("IsError", typeof(bool), false);
                IsWarningColumn = AddColumn("IsWarning", typeof(bool), false);
                IsCriticalErrorColumn = AddColumn("IsCriticalError", typeof(bool), false);
                IsVirtualColumn = AddColumn("IsVirtual", typeof(bool), false);
            }

            public DataColumn IdColumn { get; }
            public DataColumn DescriptionColumn { get; }
            public DataColumn FailureTextColumn { get; }
            public DataColumn FailureCountColumn { get; }
            public DataColumn IsErrorColumn { get; }
            public DataColumn IsWarningColumn { get; }
            public DataColumn IsCriticalErrorColumn { get; }
            public DataColumn IsVirtualColumn { get; }

            public RulesRow NewRulesRow() => (RulesRow)NewRow();

            public void AddRulesRow(RulesRow row) => Rows.Add(row);

            public RulesRow FindById(int id) => (RulesRow)Rows.Find(id);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RulesRow(builder);
        }

        public class MainObjectsRow : DataRow
        {
            /// <summary>
            /// The owning table is read from Table once in the constructor, after the DataRow base
            /// constructor has set it, so each property reaches its column without a lookup by
            /// name.
            /// </summary>
            private readonly MainObjectsDataTable _table;

            internal MainObjectsRow(DataRowBuilder builder) : base(builder)
            {
                _table = (MainObjectsDataTable)Table;
            }

            /// <summary>
            /// Value-type getters unbox directly. A DBNull value throws InvalidCastException, which
            /// the column defaults prevent for every column but the id columns.
            /// </summary>
            public Guid Id { get => (Guid)this[_table.IdColumn]; set => this[_table.IdColumn] = value; }
            /// <summary>
            /// String getters read DBNull as null through as, and setting null stores DBNull. A
            /// fresh row reads "" from the default.
            /// </summary>
            public string Text { get => this[_table.TextColumn] as string; set => this[_table.TextColumn] = (object)value ?? DBNull.Value; }
            public int FailureCount { get => (int)this[_table.FailureCountColumn]; set => this[_table.FailureCountColumn] = value; }
            public int ErrorsCount { get => (int)this[_table.ErrorsCountColumn]; set => this[_table.ErrorsCountColumn] = value; }
            public int WarningsCount { get => (int)this[_table.WarningsCountColumn]; set => this[_table.WarningsCountColumn] = value; }
            public bool IsVirtual { get => (bool)this[_table.IsVirtualColumn]; set => this[_table.IsVirtualColumn] = value; }
            public DateTime TimeStamp { get => (DateTime)this[_table.TimeStampColumn]; set => this[_table.TimeStampColumn] = value; }
            public Guid SecLatNodId { get => (Guid)this[_table.SecLatNodIdColumn]; set => this[_table.SecLatNodIdColumn] = value; }
            public int SecLatNodNo { get => (int)this[_table.SecLatNodNoColumn]; set => this[_table.SecLatNodNoColumn] = value; }
            public string SecLatNodeKey { get => this[_table.SecLatNodeKeyColumn] as string; set => this[_table.SecLatNodeKeyColumn] = (object)value ?? DBNull.Value; }
            public int InspectionNo { get => (int)this[_table.InspectionNoColumn]; set => this[_table.InspectionNoColumn] = value; }

            /// <summary>
            /// Child rows are found through the named relation and copied into a typed array, which
            /// is empty when there are none.
            /// </summary>
            public FailuresRow[] GetFailuresRows() => GetChildRows("MainObjects_Failures").CastTo<FailuresRow>();

            public SubObjectsRow[] GetSubObjectsRows() => GetChildRows("MainObjects_SubObjects").CastTo<SubObjectsRow>();
        }

        public class SubObjectsRow : DataRow
        {
            private readonly SubObjectsDataTable _table;

            internal SubObjectsRow(DataRowBuilder builder) : base(builder)
            {
                _table = (SubObjectsDataTable)Table;
            }

            public Guid Id { get => (Guid)this[_table.IdColumn]; set => this[_table.IdColumn] = value; }
            /// <summary>
            /// MainObjectId, like Id, has no default, so reading it before it is set throws.
            /// </summary>
            public Guid MainObjectId { get => (Guid)this[_table.MainObjectIdColumn]; set => this[_table.MainObjectIdColumn] = value; }
            public string Text { get => this[_table.TextColumn] as string; set => this[_table.TextColumn] = (object)value ?? DBNull.Value; }
            public int FailureCount { get => (int)this[_table.FailureCountColumn]; set => this[_table.FailureCountColumn] = value; }
            public int ObsNo { get => (int)this[_table.ObsNoColumn]; set => this[_table.ObsNoColumn] = value; }
            public string ObsCode { get => this[_table.ObsCodeColumn] as string; set => this[_table.ObsCodeColumn] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// The cast to decimal holds because the column type is decimal and its default is 0m.
            /// </summary>
            public decimal ObsDistance { get => (decimal)this[_table.ObsDistanceColumn]; set => this[_table.ObsDistanceColumn] = value; }

            public FailuresRow[] GetFailuresRows() => GetChildRows("SubObjects_Failures").CastTo<FailuresRow>();

            /// <summary>
            /// Lists the second-level sub objects whose SubObjectId equals this row's Id.
            /// </summary>
            public SubObjects2Row[] GetSubObjects2Rows() => GetChildRows("SubObjects_SubObjects2").CastTo<SubObjects2Row>();
        }

        public class SubObjects2Row : DataRow
        {
            private readonly SubObjects2DataTable _table;

            internal SubObjects2Row(DataRowBuilder builder) : base(builder)
            {
                _table = (SubObjects2DataTable)Table;
            }

            public Guid Id { get => (Guid)this[_table.IdColumn]; set => this[_table.IdColumn] = value; }
            public Guid SubObjectId { get => (Guid)this[_table.SubObjectIdColumn]; set => this[_table.SubObjectIdColumn] = value; }
            public string Text { get => this[_table.TextColumn] as string; set => this[_table.TextColumn] = (object)value ?? DBNull.Value; }
            public int FailureCount { get => (int)this[_table.FailureCountColumn]; set => this[_table.FailureCountColumn] = value; }

            public FailuresRow[] GetFailuresRows() => GetChildRows("SubObjects2_Failures").CastTo<FailuresRow>();
        }

        public class FailuresRow : DataRow
        {
            private readonly FailuresDataTable _table;

            internal FailuresRow(DataRowBuilder builder) : base(builder)
            {
                _table = (FailuresDataTable)Table;
            }

            /// <summary>
            /// Read-only: the value is assigned by the table's auto-increment column.
            /// </summary>
            public int Id => (int)this[_table.IdColumn];
            /// <summary>
            /// MainObjectId has no default, so a failure must be given its main object before
            /// MainObjectId is read.
            /// </summary>
            public Guid MainObjectId { get => (Guid)this[_table.MainObjectIdColumn]; set => this[_table.MainObjectIdColumn] = value; }
            /// <summary>
            /// as Guid? maps DBNull to null, and a null value is written back as DBNull, so a
            /// failure with no sub object reads null here.
            /// </summary>
            public Guid? SubObjectId { get => this[_table.SubObjectIdColumn] as Guid?; set => this[_table.SubObjectIdColumn] = (object)value ?? DBNull.Value; }
            public Guid? SubObject2Id { get => this[_table.SubObject2IdColumn] as Guid?; set => this[_table.SubObject2IdColumn] = (object)value ?? DBNull.Value; }
            public int RuleId { get => (int)this[_table.RuleIdColumn]; set => this[_table.RuleIdColumn] = value; }
            public Guid SecLatNodId { get => (Guid)this[_table.SecLatNodIdColumn]; set => this[_table.SecLatNodIdColumn] = value; }
            public bool IsError { get => (bool)this[_table.IsErrorColumn]; set => this[_table.IsErrorColumn] = value; }
            public bool IsWarning { get => (bool)this[_table.IsWarningColumn]; set => this[_table.IsWarningColumn] = value; }
            public string FieldName { get => this[_table.FieldNameColumn] as string; set => this[_table.FieldNameColumn] = (object)value ?? DBNull.Value; }

            /// <summary>
            /// GetParentRow gives null when no rule row has this RuleId, and the cast lets null
            /// through.
            /// </summary>
            public RulesRow RulesRow => (RulesRow)GetParentRow("Rules_Failures");

            public MainObjectsRow MainObjectsRow => (MainObjectsRow)GetParentRow("MainObjects_Failures");

            /// <summary>
            /// Null when SubObjectId is DBNull or names no SubObjects row. SubObjects2Row below
            /// behaves the same way with SubObject2Id.
            /// </summary>
            public SubObjectsRow SubObjectsRow => (SubObjectsRow)GetParentRow("SubObjects_Failures");

            public SubObjects2Row SubObjects2Row => (SubObjects2Row)GetParentRow("SubObjects2_Failures");
        }

        public class RulesRow : DataRow
        {
            private readonly RulesDataTable _table;

            internal RulesRow(DataRowBuilder builder) : base(builder)
            {
                _table = (RulesDataTable)Table;
            }

            public int Id { get => (int)this[_table.IdColumn]; set => this[_table.IdColumn] = value; }
            public string Description { get => this[_table.DescriptionColumn] as string; set => this[_table.DescriptionColumn] = (object)value ?? DBNull.Value; }
            public string FailureText { get => this[_table.FailureTextColumn] as string; set => this[_table.FailureTextColumn] = (object)value ?? DBNull.Value; }
            public int FailureCount { get => (int)this[_table.FailureCountColumn]; set => this[_table.FailureCountColumn] = value; }
            public bool IsError { get => (bool)this[_table.IsErrorColumn]; set => this[_table.IsErrorColumn] = value; }
            public bool IsWarning { get => (bool)this[_table.IsWarningColumn]; set => this[_table.IsWarningColumn] = value; }
            public bool IsCriticalError { get => (bool)this[_table.IsCriticalErrorColumn]; set => this[_table.IsCriticalErrorColumn] = value; }
            public bool IsVirtual { get => (bool)this[_table.IsVirtualColumn]; set => this[_table.IsVirtualColumn] = value; }

            /// <summary>
            /// Lists every failure whose RuleId equals this rule's Id. FailureCount is not derived
            /// from this list.
            /// </summary>
            public FailuresRow[] GetFailuresRows() => GetChildRows("Rules_Failures").CastTo<FailuresRow>();
        }
    }

    internal static class DataRowArrayExtensions
    {
        /// <summary>
        /// GetChildRows returns a plain DataRow[]; the typed getters hand out arrays of the row type.
        /// </summary>
        public static T[] CastTo<T>(this DataRow[] rows) where T : DataRow
        {
            // Array.Copy casts each element: a row that is not a T throws InvalidCastException,
            // and an empty input gives an empty array.
            T[] typed = new T[rows.Length];
            Array.Copy(rows, typed, rows.Length);
            return typed;
        }
    }
}
