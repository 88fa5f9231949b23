/*
 * Moves an old project database into the new entity model in one pass. Convert opens a fresh
 * process log and error log, loads the mapping and all V8 tables, then ConvertRows builds the
 * project, nodes, sections, section inspections, observations and node inspections in that order,
 * because each child finds its parent's new key in a dictionary filled by the step before. Apply
 * copies the mapped extra columns by reflection. After the database commit, CopyMedia copies the
 * media files or lists them as copy commands. Log, Progress and Error share the two writers and
 * the error counter that decides Convert's result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>
  /// Receives every message: Log and Progress pass black regular text with option 0, and Error
  /// passes red bold text with option 1.
  /// </summary>
  public delegate void ShowProgressHandler(object sender, string text, Color foreColor, FontStyle style, int option);

  /// <summary>
  /// Converts an old (V8) project into a new user database: the project row (P_T), nodes (N_T),
  /// sections (S_T, joined to their start and end node by S_N1_ID/S_N2_ID), section inspections
  /// (SI_T, by SI_S_ID) with their observations (SO_T, by SO_SI_ID) and node inspections (NI_T, by
  /// NI_N_ID). Further columns go over as the mapping file's _Column rows say. The media folders
  /// are copied into the new project's folders (or written as a copy batch). Every step goes to the
  /// process log, every problem to the error log.
  /// </summary>
  public class Converter : IDisposable
  {
    /// <summary>
    /// Both writers exist only between OpenLogs and CloseLogs; outside that window Log and Error
    /// still raise ShowProgress but write nothing.
    /// </summary>
    private StreamWriter m_processLog;
    private StreamWriter m_errorLog;
    /// <summary>
    /// Counts Error calls since the last OpenLogs; Convert reports failure when it is above zero.
    /// </summary>
    private int m_errors;

    public event ShowProgressHandler ShowProgress;

    /// <summary>
    /// Folder for both log files; when it is empty, the temp folder is used, and the folder is
    /// created if needed.
    /// </summary>
    public string ProtocolRoot { get; set; }
    public DataConnector V8Connector { get; set; }
    public string V8ProjectPath { get; set; }
    public string V8DatabasePath { get; set; }
    public string V8PicturePath { get; set; }
    public string V8VideoPath { get; set; }
    public string V8InclinationPath { get; set; }
    public string V8DocumentPath { get; set; }
    public string V8DrawingPath { get; set; }
    public string V8SketchPath { get; set; }
    public string V8DiscLabelPath { get; set; }
    public string V8LogoPath { get; set; }
    public string V8PdfPath { get; set; }
    public string V8ScanExplorer { get; set; }
    public string V8TextPath { get; set; }
    public V9FileStructure V9FileStructure { get; set; }
    public SystemDatabase SystemDatabase { get; set; }
    public UserDatabase UserDatabase { get; set; }
    public MetaDatabase MetaDatabase { get; set; }
    public MetaDatabase GlobalMetaDatabase { get; set; }
    public Guid WorkstationID { get; set; }
    public string ProjectOwner { get; set; }
    public bool FullCopyMode { get; set; }
    public bool CreateObjectHistory { get; set; }
    /// <summary>
    /// When set, a node or section key that repeats (ignoring case, with null counted as empty) is
    /// noted in the process log; the object is converted either way.
    /// </summary>
    public bool LogDuplicates { get; set; }
    public bool SimulationMode { get; set; }
    /// <summary>
    /// Used only with SimulationMode: a positive value caps the node, section, section inspection
    /// and node inspection rows taken from each table, while zero or less converts all rows.
    /// </summary>
    public int SimulationQuota { get; set; }
    public bool SectionKeyIsLegAndKey { get; set; }
    public bool NodeKeyIsLegAndKey { get; set; }
    public bool SatNameIsSectionName { get; set; }
    public bool CreateTechAsset { get; set; }
    public bool CreateJob { get; set; }
    public bool OldCoverModel { get; set; }
    public bool OldGEOModel { get; set; }
    public bool OldLateralModel { get; set; }
    /// <summary>
    /// When set, CopyMedia writes copy commands into a batch file instead of copying the files.
    /// </summary>
    public bool CreateCopyBatch { get; set; }
    /// <summary>
    /// When set, sections whose S_FlowDir is 2 get their from node and to node swapped.
    /// </summary>
    public bool NormalizeFlowDir { get; set; }
    /// <summary>
    /// The section pair is given to every new SECINSP, and the node pair below to every new
    /// NODINSP.
    /// </summary>
    public Guid? SecCatalogGuid { get; set; }
    public Guid? SecTemplateGuid { get; set; }
    public Guid? NodCatalogGuid { get; set; }
    public Guid? NodTemplateGuid { get; set; }
    public Guid? LatCatalogGuid { get; set; }
    public Guid? LatTemplateGuid { get; set; }
    public string CatalogFilePath { get; set; }
    public string SchemaFilePath { get; set; }

    public string ProcessLogFile { get; private set; }
    public string ErrorLogFile { get; private set; }

    /// <summary>
    /// Converts the V8 project into UserDatabase. Returns true when errors were logged (see
    /// ErrorLogFile), false when the conversion went through.
    /// </summary>
    public bool Convert(string database, string mappingFile)
    {
      // Called before the try, so the finally can always close the writers; an exception thrown by
      // OpenLogs itself leaves Convert as an exception rather than as a true result.
      OpenLogs(database);
      try
      {
        Log("Converting V8 project " + database + " with mapping " + mappingFile);
        var mapping = new MappingDataSet();
        // Early exits go through Error, so the failure is counted and logged before the finally
        // closes the logs.
        if (!mapping.Load(mappingFile))
        {
          Error("The mapping file cannot be read: " + mappingFile);
          return true;
        }

        var v8 = new V8ProjectDataSet();
        // Option 1 reads all V8 tables; finding no tables (0) and an unreadable database (-1) both
        // stop here.
        if (v8.Load(V8Connector, 1) <= 0)
        {
          Error("The V8 project database cannot be read.");
          return true;
        }
        // An empty filter and an empty sort take the rows in table order, and only the first
        // project row is converted.
        DataRow projectRow = v8.DataRows("P_T", "", "").FirstOrDefault();
        if (projectRow == null)
        {
          Error("The V8 project has no project row (P_T).");
          return true;
        }

        // Rows are added inside the context first and committed afterwards, so media are copied
        // only after ConvertRows and Commit have returned without an exception.
        UserDatabase.ExecuteAction(context => ConvertRows(context, mapping, v8, projectRow));
        UserDatabase.Commit();
        CopyMedia();
        Log(m_errors == 0 ? "Conversion finished." : "Conversion finished with " + m_errors + " error(s).");
        return m_errors > 0;
      }
      catch (Exception ex) when (!(ex is OutOfMemoryException))
      {
        // Any exception except OutOfMemoryException ends here; its full text goes to the error
        // log, and the logs are still closed by the finally.
        Error("Conversion stopped: " + ex);
        return true;
      }
      finally
      {
        CloseLogs();
      }
    }

    private void ConvertRows(WCUSEREntities context, MappingDataSet mapping, V8ProjectDataSet v8, DataRow projectRow)
    {
      // The V8 language selects both the country and the language from the _Language table; a
      // language that is not mapped gives null for both.
      string v8Language = V8ProjectDataSet.GetValue(projectRow, "P_Language")?.ToString();
      var project = new PROJECT
      {
        PRJ_PK = Guid.NewGuid(),
        PRJ_Key = V8ProjectDataSet.GetValue(projectRow, "P_Name")?.ToString(),
        PRJ_Country = MappingDataSet.MapCountry(mapping, v8Language),
        PRJ_Language = MappingDataSet.MapLanguage(mapping, v8Language),
        PRJ_Owner = ProjectOwner,
        PRJ_Path = V9FileStructure?.ProjectPath,
        PRJ_Description = V8ProjectDataSet.GetValue(projectRow, "P_Memo")?.ToString()
      };
      // The mapped P_T columns are applied after the initializer, so they can overwrite the key,
      // the description or any other value set above.
      Apply(project, projectRow, MappingDataSet.MapColumns(mapping, "P_T"));
      context.PROJECT.AddObject(project);
      Progress("Project " + project.PRJ_Key);

      // Maps the V8 N_ID text to the new node key; sections and node inspections look up their
      // parents here.
      var nodes = new Dictionary<string, Guid>();
      // Used only for reporting duplicates and compares ignoring case, while the id dictionaries
      // compare exactly.
      var nodeKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      foreach (DataRow row in Quota(v8.DataRows("N_T", "", "")))
      {
        var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.PRJ_PK, OBJ_Key = V8ProjectDataSet.GetValue(row, "N_Name")?.ToString() };
        Apply(node, row, MappingDataSet.MapColumns(mapping, "N_T"));
        // A null key counts as empty, so two unnamed nodes are reported as duplicates; the check
        // uses the key as it stands after mapping.
        if (!nodeKeys.Add(node.OBJ_Key ?? string.Empty) && LogDuplicates)
          Log("Duplicate node key: " + node.OBJ_Key);
        // A repeated N_ID replaces the earlier entry, so later children attach to the last node
        // with that id.
        nodes[Id(row, "N_ID")] = node.OBJ_PK;
        context.NODE.AddObject(node);
        Progress("Node " + node.OBJ_Key);
      }

      var sections = new Dictionary<string, Guid>();
      var sectionKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      foreach (DataRow row in Quota(v8.DataRows("S_T", "", "")))
      {
        var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.PRJ_PK, OBJ_Key = V8ProjectDataSet.GetValue(row, "S_Name")?.ToString() };
        Apply(section, row, MappingDataSet.MapColumns(mapping, "S_T"));
        // These references are set after Apply, so they win over any mapped column; an unknown id
        // logs an error and leaves the reference null, and the section is still added.
        section.OBJ_FromNode_REF = Lookup(nodes, row, "S_N1_ID", "section " + section.OBJ_Key);
        section.OBJ_ToNode_REF = Lookup(nodes, row, "S_N2_ID", "section " + section.OBJ_Key);
        // Flow direction 2 runs against the drawing direction: the start node becomes the upstream one.
        if (NormalizeFlowDir && Id(row, "S_FlowDir") == "2")
        {
          // Id turns a numeric 2 into the text "2"; the swap runs after both lookups, so a missing
          // node also moves to the other end.
          Guid? from = section.OBJ_FromNode_REF;
          section.OBJ_FromNode_REF = section.OBJ_ToNode_REF;
          section.OBJ_ToNode_REF = from;
        }
        if (!sectionKeys.Add(section.OBJ_Key ?? string.Empty) && LogDuplicates)
          Log("Duplicate section key: " + section.OBJ_Key);
        sections[Id(row, "S_ID")] = section.OBJ_PK;
        context.SECTION.AddObject(section);
        Progress("Section " + section.OBJ_Key);
      }

      var inspections = new Dictionary<string, Guid>();
      foreach (DataRow row in Quota(v8.DataRows("SI_T", "", "")))
      {
        // A section inspection whose section was not converted, for example because the simulation
        // quota cut it, is reported and skipped, not added.
        Guid? parent = Lookup(sections, row, "SI_S_ID", "section inspection " + Id(row, "SI_ID"));
        if (parent == null)
          continue;
        // The catalog and template come from the converter settings, and a mapped column for
        // either one, applied below, replaces them.
        var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = parent.Value, INS_Catalog_REF = SecCatalogGuid, INS_Template_REF = SecTemplateGuid };
        Apply(inspection, row, MappingDataSet.MapColumns(mapping, "SI_T"));
        inspections[Id(row, "SI_ID")] = inspection.INS_PK;
        context.SECINSP.AddObject(inspection);
        Progress("Section inspection " + inspection.INS_Key);
      }

      // Observations are not passed through Quota; in simulation their number is limited only by
      // the lookup, which skips rows whose inspection was not converted.
      foreach (DataRow row in v8.DataRows("SO_T", "", ""))
      {
        Guid? parent = Lookup(inspections, row, "SO_SI_ID", "section observation " + Id(row, "SO_ID"));
        if (parent == null)
          continue;
        var observation = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = parent.Value };
        Apply(observation, row, MappingDataSet.MapColumns(mapping, "SO_T"));
        context.SECOBS.AddObject(observation);
        Progress("Section observation " + observation.OBS_OpCode);
      }

      foreach (DataRow row in Quota(v8.DataRows("NI_T", "", "")))
      {
        // Node inspections find their node in the same dictionary that the sections used.
        Guid? parent = Lookup(nodes, row, "NI_N_ID", "node inspection " + Id(row, "NI_ID"));
        if (parent == null)
          continue;
        var inspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = parent.Value, INS_Catalog_REF = NodCatalogGuid, INS_Template_REF = NodTemplateGuid };
        Apply(inspection, row, MappingDataSet.MapColumns(mapping, "NI_T"));
        context.NODINSP.AddObject(inspection);
        Progress("Node inspection " + inspection.INS_Key);
      }
    }

    /// <summary>In simulation only the first SimulationQuota rows of a table are converted.</summary>
    private IEnumerable<DataRow> Quota(DataRow[] rows) => SimulationMode && SimulationQuota > 0 ? rows.Take(SimulationQuota) : rows;

    /// <summary>
    /// Gives the text form of a V8 id: the integer 42 becomes "42", and DBNull or a missing column
    /// gives empty text, so all such rows share the key "".
    /// </summary>
    private static string Id(DataRow row, string column) => System.Convert.ToString(V8ProjectDataSet.GetValue(row, column), CultureInfo.InvariantCulture) ?? string.Empty;

    /// <summary>
    /// Returns the new key for the row's reference column; on a miss it logs the column, the id and
    /// the description, for example "No S_N1_ID 17 for section A1.", and returns null.
    /// </summary>
    private Guid? Lookup(Dictionary<string, Guid> ids, DataRow row, string column, string what)
    {
      string id = Id(row, column);
      if (ids.TryGetValue(id, out Guid value))
        return value;
      Error("No " + column + " " + id + " for " + what + ".");
      return null;
    }

    /// <summary>Sets the mapped properties of an entity from the V8 row, converted to the property's type.</summary>
    private void Apply(object entity, DataRow row, (string V8Column, string V9Column)[] columns)
    {
      // The pairs arrive in mapping file order, so a later pair for the same property overwrites
      // an earlier one.
      foreach (var (v8Column, v9Column) in columns)
      {
        object value = V8ProjectDataSet.GetValue(row, v8Column);
        // DBNull and missing V8 columns are skipped, so the property keeps its initial value.
        if (value == null)
          continue;
        PropertyInfo property = entity.GetType().GetProperty(v9Column);
        if (property == null || !property.CanWrite)
        {
          Error("Mapping: " + entity.GetType().Name + " has no column " + v9Column + ".");
          continue;
        }
        // A nullable property is converted to its underlying type, so an int? property takes an
        // int.
        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
        try
        {
          // A Guid property takes the parsed text of the value; a string property gets invariant
          // text, so 2.5 becomes "2.5"; any other type goes through ChangeType, so the text "12"
          // becomes the int 12.
          object converted = type == typeof(Guid) ? Guid.Parse(value.ToString())
                           : type == typeof(string) ? System.Convert.ToString(value, CultureInfo.InvariantCulture)
                           : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
          property.SetValue(entity, converted);
        }
        catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
        {
          // A value that does not convert, such as "abc" for an int or 300 for a byte, is logged
          // and the property stays unchanged; other exceptions leave Apply and reach Convert's
          // catch.
          Error("Mapping: " + v8Column + " value '" + value + "' does not fit " + entity.GetType().Name + "." + v9Column + ".");
        }
      }
    }

    /// <summary>Copies the V8 media folders into the project's folders, or writes the copy commands into copy_media.cmd.</summary>
    private void CopyMedia()
    {
      // Nothing is copied or listed in simulation mode or when there is no target structure.
      if (V9FileStructure == null || SimulationMode)
        return;
      // Only these six folders are handled, and each V8 folder goes to the matching V9 folder.
      var pairs = new[]
      {
        (V8PicturePath, V9FileStructure.PicturePath), (V8VideoPath, V9FileStructure.VideoPath),
        (V8InclinationPath, V9FileStructure.InclinationPath), (V8DocumentPath, V9FileStructure.DocumentPath),
        (V8DrawingPath, V9FileStructure.DrawingPath), (V8SketchPath, V9FileStructure.SketchPath)
      };
      var batch = new List<string>();
      foreach (var (source, target) in pairs)
      {
        // A source folder that is unset or does not exist is skipped without an error.
        if (string.IsNullOrEmpty(source) || !Directory.Exists(source))
          continue;
        // Only the files directly in the folder are taken; subfolders are not walked.
        foreach (string file in Directory.GetFiles(source))
        {
          string destination = Path.Combine(target, Path.GetFileName(file));
          if (CreateCopyBatch)
          {
            batch.Add("copy \"" + file + "\" \"" + destination + "\"");
            continue;
          }
          // Existing files in the target are overwritten.
          File.Copy(file, destination, true);
          Progress("Media " + Path.GetFileName(file));
        }
      }
      // The batch goes into the project folder and is written even when it holds no lines,
      // replacing any earlier copy_media.cmd.
      if (CreateCopyBatch)
        File.WriteAllLines(Path.Combine(V9FileStructure.ProjectPath, "copy_media.cmd"), batch);
    }

    private void OpenLogs(string database)
    {
      string root = string.IsNullOrEmpty(ProtocolRoot) ? Path.GetTempPath() : ProtocolRoot;
      Directory.CreateDirectory(root);
      // Both log names share one stamp to the second; the writers do not append, so they replace
      // any file of the same name.
      string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
      ProcessLogFile = Path.Combine(root, "Convert_" + database + "_" + stamp + ".log");
      ErrorLogFile = Path.Combine(root, "Convert_" + database + "_" + stamp + "_Errors.log");
      m_processLog = new StreamWriter(ProcessLogFile, false);
      m_errorLog = new StreamWriter(ErrorLogFile, false);
      // The count restarts for each conversion, so a reused Converter reports only the current
      // run.
      m_errors = 0;
    }

    private void CloseLogs()
    {
      m_processLog?.Dispose();
      m_errorLog?.Dispose();
      // The writers are set to null so that later Log and Error calls, for example after Dispose,
      // skip them.
      m_processLog = null;
      m_errorLog = null;
    }

    private void Log(string text)
    {
      m_processLog?.WriteLine(DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + " " + text);
      ShowProgress?.Invoke(this, text, Color.Black, FontStyle.Regular, 0);
    }

    private void Progress(string text)
    {
      ShowProgress?.Invoke(this, text, Color.Black, FontStyle.Regular, 0);
    }

    private void Error(string text)
    {
      // The error is counted before anything is written, so an error raised while the logs are
      // closed still changes Convert's result.
      m_errors++;
      m_errorLog?.WriteLine(DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + " " + text);
      m_processLog?.WriteLine("ERROR " + text);
      ShowProgress?.Invoke(this, text, Color.Red, FontStyle.Bold, 1);
    }

    public void Dispose()
    {
      // Convert's finally and Dispose may both close the logs; the null checks make the second
      // call do nothing.
      CloseLogs();
    }
  }
}
