/*
 * Connects a report form to ReportGenerator and the shared VxFilter, and tracks through
 * IsDataLoaded whether the prepared data still matches the current filter state. Every filter and
 * quick-filter setter clears IsDataLoaded, so the next LoadData call prepares the data again even
 * when runOnce is set. The project's ActiveSecLatNod value, compared against "SEC", "LAT" and
 * "NOD", decides which item type the filter and the statistics lookup use. Field layouts are saved
 * to and loaded from XML files, and InitializeDefaultTemplatePath should run before
 * DefaultTemplatePath is read.
 */
namespace TORLATIX.App.ValvaRia.VX.FormServices;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;

internal class ReportGeneratorService
{
    public const string SECTION_LATERAL_VIEW = "detail_s";
    public const string SECTION_LATERAL_OBSERVATION_VIEW = "grid_so";
    public const string SECTION_LATERAL_INSPECTION_VIEW = "detail_s_inspection";
    public const string SECTION_LATERAL_STATISTICS_VIEW = "grid_s_statistics";
    public const string NODE_VIEW = "detail_n";
    public const string NODE_INSPECTION_VIEW = "detail_n_inspection";
    public const string NODE_OBSERVATION_VIEW = "grid_no";
    public const string NODE_STATISTICS_VIEW = "grid_n_statistics";
    public const string NODE_ENTRY_VIEW = "detail_n_entry";
    public const string NODE_PART_VIEW = "detail_n_part_*";

    private readonly ReportGenerator _reportGenerator;
    private readonly WCProject _wcProject;
    /// <summary>
    /// Taken once at construction by casting the provider's instance. The cast throws
    /// InvalidCastException if the provider holds another filter type.
    /// </summary>
    private readonly VxFilter _filter = (VxFilter)VxFilterProvider.VxFilter;
    /// <summary>
    /// Set by SetSelectedFilter and passed to the tab filter in ApplyFilter. Null means no user
    /// filter is selected.
    /// </summary>
    private VXFilterQueryDefinition _query;

    public ReportGeneratorService(Form parentForm, WCProject wcProject)
    {
        _wcProject = wcProject;
        _reportGenerator = new ReportGenerator(parentForm, wcProject);
    }

    public ReportGenerator ReportGenerator => _reportGenerator;

    /// <summary>
    /// Null until InitializeDefaultTemplatePath has run.
    /// </summary>
    public string DefaultTemplatePath { get; private set; }

    public bool IsDataLoaded { get; set; }

    public void InitializeDefaultTemplatePath()
    {
        // A configured path wins. An empty or whitespace setting falls back to
        // DataRoot\ValvaRiaVX\ReportGenerator.
        DefaultTemplatePath = UISettings.Current.GeneralSettings_ReportGeneratorDataPath;
        if (string.IsNullOrWhiteSpace(DefaultTemplatePath))
        {
            DefaultTemplatePath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, "ValvaRiaVX", "ReportGenerator");
        }

        // Makes sure the folder exists, including any missing parent folders, so file dialogs and
        // saves can start there.
        if (!Directory.Exists(DefaultTemplatePath))
        {
            Directory.CreateDirectory(DefaultTemplatePath);
        }
    }

    public SewerItemType GetSewerItemType()
    {
        // Any value other than "LAT", including "NOD", maps to Section.
        return _wcProject.ActiveSecLatNod != "LAT"
            ? SewerItemType.Section
            : SewerItemType.Lateral;
    }

    public VXFilterQueryDefinition[] GetUserFilters()
    {
        // Predefined queries are never offered. In node mode only node queries are listed, and
        // "SEC" and "LAT" share the same non-node queries.
        var takeNodes = _wcProject.ActiveSecLatNod == "NOD";
        return _filter.Queries
            .Where(x => !x.Predefined && x.NodeQuery == takeNodes)
            .ToArray();
    }

    public void SetSelectedFilter(VXFilterQueryDefinition query)
    {
        _query = query;
        IsDataLoaded = false;
        _reportGenerator.IsUserFilterSelected = query != null;
    }

    public void SetFilterActive(bool isActive, bool hasSelectedFilter)
    {
        IsDataLoaded = false;
        // True only when filtering is switched on and a filter is actually selected.
        _reportGenerator.IsUserFilterSelected = isActive && hasSelectedFilter;
    }

    public void SetQuickFilterCompleted(bool value)
    {
        _reportGenerator.QuickFilterCompletedInspections = value;
        IsDataLoaded = false;
    }

    public void SetQuickFilterAbandoned(bool value)
    {
        _reportGenerator.QuickFilterAbandonedInspections = value;
        IsDataLoaded = false;
    }

    public void SetQuickFilterCombined(bool value)
    {
        _reportGenerator.QuickFilterCombinedInspections = value;
        IsDataLoaded = false;
    }

    public void SetQuickFilterLastInspection(bool value)
    {
        _reportGenerator.QuickFilterLastInspectionOnly = value;
        IsDataLoaded = false;
    }

    public void ApplyFilter(bool active)
    {
        // When inactive, the existing tab filter and IsActiveTabFilterActive are left exactly as
        // they were.
        if (!active)
            return;

        // For an unrecognized value no tab filter is set, but the active flag below is still set
        // to true.
        switch (_wcProject.ActiveSecLatNod)
        {
            case "SEC":
                _filter.SetTabFilter(SewerItemType.Section, _query);
                break;
            case "LAT":
                _filter.SetTabFilter(SewerItemType.Lateral, _query);
                break;
            case "NOD":
                _filter.SetTabFilter(SewerItemType.Node, _query);
                break;
        }

        _filter.IsActiveTabFilterActive = active;
    }

    public void ClearFilter()
    {
        _filter.ClearFilter();
    }

    public bool LoadData(bool runOnce, ICollection<FieldControl> allFields)
    {
        // With runOnce true and data already prepared, the call returns true without calling
        // PrepareData. After a setter has cleared IsDataLoaded, the same call prepares the data
        // again.
        if (runOnce && IsDataLoaded)
        {
            return IsDataLoaded;
        }

        // The result is stored, so a failed preparation (false) is tried again on the next call
        // even when runOnce is set.
        IsDataLoaded = _reportGenerator.PrepareData(allFields);
        return IsDataLoaded;
    }

    public void SaveSettings(string fileName, ICollection<FieldControl> allFields, ICollection<FieldControl> sortedFields)
    {
        var serializableFields = new ReportGeneratorSerializationFieldList(
            ReportGeneratorConfig.ReportTitle,
            allFields,
            sortedFields
        );

        var serializer = new XmlSerializer(typeof(ReportGeneratorSerializationFieldList));
        // FileMode.Create overwrites an existing file, and FileShare.None blocks other readers
        // while it is being written.
        using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
        {
            serializer.Serialize(stream, serializableFields);
        }
    }

    public ReportGeneratorSerializationFieldList LoadSettings(string fileName)
    {
        var serializer = new XmlSerializer(typeof(ReportGeneratorSerializationFieldList));
        // Deserialize throws InvalidOperationException if the XML does not match
        // ReportGeneratorSerializationFieldList.
        using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            return (ReportGeneratorSerializationFieldList)serializer.Deserialize(stream);
        }
    }

    public XmlDocument CreateXml(ICollection<FieldControl> allFields)
    {
        return _reportGenerator.CreateXml(allFields);
    }

    public bool ExportToExcel(ICollection<FieldControl> allFields, Form owner, ICollection<string> sortedFieldNames)
    {
        return _reportGenerator.ExportToExcel(allFields, owner, sortedFieldNames);
    }

    public void GeneratePreview(ICollection<FieldControl> allFields, ICollection<string> sortedFieldNames)
    {
        _reportGenerator.GeneratePreview(allFields, sortedFieldNames);
    }

    public List<string> GetDistinctStatTypes()
    {
        // Sections and laterals both read SECSTAT. Only node mode reads NODSTAT.
        if (_wcProject.ActiveSecLatNod != "NOD")
        {
            return _wcProject.UserDatabase.Entity.SECSTAT.Select(x => x.STA_Type).Distinct().ToList();
        }
        else
        {
            return _wcProject.UserDatabase.Entity.NODSTAT.Select(x => x.STA_Type).Distinct().ToList();
        }
    }
}
