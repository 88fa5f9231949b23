/*
 * Holds standard-specific rules for WRC, DDMS and GDMS templates. They fill or trim observations
 * while one is being entered, pick a default project pattern, and decide activity types and a
 * linked section number when project data is saved. Most members are static helpers that check the
 * template or catalog first and return early when it does not match. WrcAndDmsDbFeatures plugs
 * these rules into the StandardFeaturesBase save and update steps.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.Code;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Standards;
using WCProject = TORLATIX.ValvaRia.Database.WCProject;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{
  /// <summary>
  /// Avoid references to DDMS plugin here.
  ///
  /// If the plugin is unloaded, and shortly afterwards one of these methods somehow gets called,
  /// the plugin's "ValvaRia.API.dll" will be loaded again, triggering a crash.
  /// </summary>
  class WrcAndDmsFeatures
  {
    /// <summary>
    /// Acts only on a new MH observation in a WRC catalog whose custom type contains "MSCC-3".
    /// nodeA holds the section's to-node key and nodeB its from-node key, and either falls back to
    /// an empty string when no node matches.
    /// </summary>
    public static void ObservationEntryDialog_OnFillObservationWithFormData_Wrc3(CatalogHelper catalog, SECOBS obs, bool isNotEdit, WCUSEREntities ctx)
    {
      if (catalog.Catalog.BaseType != "WRC" || !catalog.Catalog.CustomType.Contains("MSCC-3") || obs.OBS_OpCode != "MH" || !isNotEdit)
        return;
      SECINSP inspection = obs.SECINSP;
      SECTION section = inspection.SECTION;
      string nodeA = ctx.NODE.Where(n => n.OBJ_PK == section.OBJ_ToNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
      string nodeB = ctx.NODE.Where(n => n.OBJ_PK == section.OBJ_FromNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
      // When a non-deleted MH observation already exists, the key of the node at the far end of
      // travel is added. Forward gets the to-node and any other direction gets the from-node.
      // Without one, the start node is used instead.
      if (inspection.SECOBS.Any(t => t.OBS_Deleted == null && t.OBS_OpCode == "MH"))
      {
        if (inspection.INS_InspectionDir == (int) enumDirection.TrackForward)
        {
          if (section.OBJ_ToNode_REF != null)
            obs.OBS_Memo = $"{obs.OBS_Memo} {nodeA}".Trim();
        }
        if (inspection.INS_InspectionDir != (int) enumDirection.TrackForward)
        {
          if (section.OBJ_FromNode_REF != null)
            obs.OBS_Memo = $"{obs.OBS_Memo} {nodeB}".Trim();
        }
      }
      else
      {
        if (inspection.INS_InspectionDir == (int) enumDirection.TrackForward)
        {
          if (section.OBJ_FromNode_REF != null)
            obs.OBS_Memo = $"{obs.OBS_Memo} {nodeB}".Trim();
        }
        if (inspection.INS_InspectionDir != (int) enumDirection.TrackForward)
        {
          if (section.OBJ_ToNode_REF != null)
            obs.OBS_Memo = $"{obs.OBS_Memo} {nodeA}".Trim();
        }
      }
    }

    /// <summary>
    /// Applies to DDMS templates only. The first non-deleted observation whose code type flags pass
    /// BitMaskTest with mask 1 marks the abandon point.
    /// </summary>
    public static void ObservationEntryDialog_OnFillObservationWithFormData_Abandoned(string templateName, SECINSP inspection, WCUSEREntities ctx)
    {
      if (!StandardSpecificLogic.IsDdms(templateName))
        return;
      var obsAbandoned = inspection.SECOBS.FirstOrDefault(item => item.OBS_Deleted == null && CoreLib.BitMaskTest(CoreLib.DataField(item.OBS_CodeTypeFlags), 1L));
      if (obsAbandoned != null)
      {
        // Observations beyond the abandon distance, and any END observation, are marked deleted.
        // The abandon observation and others at the same distance stay unless their opcode is END.
        inspection.SECOBS.Where(o => o.OBS_Deleted == null && (o.OBS_Distance > obsAbandoned.OBS_Distance || o.OBS_OpCode == "END"))
            .ForEach(o => ctx.MarkDeleted(o));
      }
    }

    /// <summary>
    /// Returns true and the pattern name for DDMS or GDMS templates, and false with a null name
    /// otherwise. DDMS is checked first, so it wins if both checks match.
    /// </summary>
    public static bool SetDefaultProjectSettings(string templateName, out string selectedPatternName)
    {
      selectedPatternName = null;
      if (StandardSpecificLogic.IsDdms(templateName))
      {
        selectedPatternName = "DDMS";
        return true;
      }

      if (StandardSpecificLogic.IsGdms(templateName))
      {
        selectedPatternName = "GDMS";
        return true;
      }

      return false;
    }

    /// <summary>
    /// Plugs the WRC/DMS activity-type rules and the supplier reference lookup into the
    /// StandardFeaturesBase save process.
    /// </summary>
    public class WrcAndDmsDbFeatures : StandardFeaturesBase
    {
      public WrcAndDmsDbFeatures(TORLATIX.ValvaRia.Database.UserDatabase context)
        : base(context)
      {
      }

      protected override bool ShouldUpdateActivityType(TORLATIX.ValvaRia.Data.Interfaces.IMainSewerObject obj)
      {
        // Objects already at FieldUpdateInterim or FieldUpdateFinal keep their activity type;
        // ShouldSkipFieldChangeUpdate returns the exact opposite for the same object.
        return obj.OBJ_ActivityType != (int) TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType.FieldUpdateInterim
          && obj.OBJ_ActivityType != (int) TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType.FieldUpdateFinal;
      }

      protected override bool ShouldSkipFieldChangeUpdate(TORLATIX.ValvaRia.Data.Interfaces.IMainSewerObject obj)
      {
        return obj.OBJ_ActivityType == (int) TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType.FieldUpdateInterim
          || obj.OBJ_ActivityType == (int) TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType.FieldUpdateFinal;
      }

      protected override TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType GetFieldUpdateActivityType()
      {
        // Field updates and batch updates both set FieldUpdateFinal.
        return TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType.FieldUpdateFinal;
      }

      protected override TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType GetBatchUpdateActivityType()
      {
        return TORLATIX.ValvaRia.DataExchange.Standards.Common.Types.ActivityType.FieldUpdateFinal;
      }

      /// <summary>
      /// Keeps OBJ_Spare9 in step with OBJ_Spare10 and runs only when OBJ_Spare10 changed. A blank
      /// reference clears OBJ_Spare9.
      /// </summary>
      public override void OnSaveTemplateSpecificUpdate(VX.UI.ProjectView.Node.NodeRowModel nodeRowModel)
      {
        if (!nodeRowModel.IsFieldChanged("OBJ_Spare10"))
          return;

        var suppConn = nodeRowModel.GetValue("OBJ_Spare10") as string;
        if (string.IsNullOrWhiteSpace(suppConn))
        {
          nodeRowModel.SetValue("OBJ_Spare9", null);
          return;
        }

        // Reads the numbers of all non-deleted sections whose key equals the entered reference,
        // from the current project's user database.
        var sectionNumbers = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
          context.SECTION.Where(x => x.OBJ_Key == suppConn && x.OBJ_Deleted == null).Select(x => x.OBJ_Number).ToList());

        // An ambiguous reference clears the value after telling the user; none at all also leaves
        // it null, because FirstOrDefault of an empty list returns null.
        if (sectionNumbers.Count > 1)
        {
          VXMessageBox.Show("The ‘Connected DDMS Item’ field value could not be populated because there is more than 1 matching section and/or lateral ‘Supplier’s Reference in the data.");
          nodeRowModel.SetValue("OBJ_Spare9", null);
          return;
        }

        nodeRowModel.SetValue("OBJ_Spare9", sectionNumbers.FirstOrDefault());
      }
    }

    public static bool PipeNetworkDrawing_CanUseHADDMSExtension(string templateName)
    {
      // Needs a DDMS or GDMS template and a DDMS export license check that returns exactly
      // OK_LimitedVersion.
      return (StandardSpecificLogic.IsDdms(templateName)
              || StandardSpecificLogic.IsGdms(templateName))
             && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckExport(Exports.DDMS).Value == LicResult.OK_LimitedVersion;
    }

    public static bool PluginModel_IsDDMSStandard(string templateName)
    {
      // GDMS templates also count as DDMS standard here.
      return StandardSpecificLogic.IsDdms(templateName) || StandardSpecificLogic.IsGdms(templateName);
    }

    public static bool IsGDMSStrangConcept()
    {
      // With no current project or template section, null is passed to IsGdms.
      return StandardSpecificLogic.IsGdms(WCProject.CurrentProject?.CurrentTemplateSection?.Name);
    }
  }
}
