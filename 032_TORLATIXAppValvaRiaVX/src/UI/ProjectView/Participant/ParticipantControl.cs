/*
 * Shows the participants of one participant type in a list grid bound to the model's binding for
 * ParticipantTypeCode, with an edit grid for creating and changing single rows. Assigning Model
 * hooks the binding's ListChanged event, binds both grids and loads the data, so
 * ParticipantTypeCode has to be set first because every lookup uses it. Create, edit, delete,
 * paste and set-default write through the model's ViewModelDataProvider and then reload via
 * RefreshParticipantsPreservingState, which keeps the active row selected. Copy and paste go
 * through the static ParticipantClipboard, whose ItemChanged event keeps the buttons of every open
 * control in step.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win.UltraWinGrid;
using CalveFen.Data.Model.Global;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant
{
  /// <summary>
  /// Displays the participants of one participant type (ContractorMaster, ContractorUnion, ContractorSub, or Owner)
  /// and lets the user create, edit, delete, copy and paste them.
  /// </summary>
  public class ParticipantControl : ParticipantObjectEditDesignerControl, IGlobalMetaGridControl, IGridLayout
  {
    public event GlobalMetaForm.GlobalMetaEntityObjectSavedEventHandler ParticipantSaved;
    public event EventHandler EditModeExited;
    public event SetDefaultHandler SetDefault;

    public delegate void SetDefaultHandler(ParticipantControl participantControl, ParticipantRowModel participantRowModel);

    /// <summary>
    /// Scope passed to Translation for every text and message this control shows.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant.ParticipantControl";

    /// <summary>
    /// Entries are upper case because IsValidFileExtension upper-cases the picked file's extension,
    /// so "Scan.pdf" yields ".PDF" and is rejected.
    /// </summary>
    private static readonly string[] _participantLogoFileExtentionsBlacklist = new string[] { ".PDF" };

    /// <summary>
    /// Keys left out when copying, so a pasted participant does not carry the source's key, type,
    /// deletion mark or default flag; PasteParticipant sets P_PK, P_Type and P_Deleted itself. The
    /// set ignores case, so "p_pk" is excluded as well.
    /// </summary>
    private static readonly HashSet<string> _participantClipboardExcludedFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
      "P_PK",
      "P_Type",
      "P_Deleted",
      "P_TimeStamp",
      "P_SysData",
      "P_IsDefault"
    };

    /// <summary>
    /// The aggregated participant-data from the view-model that is used to display the database contents.
    /// </summary>
    private IParticipantObjectModel _model;

    /// <summary>
    /// True while RefreshParticipantsPreservingState reloads data; ParticipantsListChanged then
    /// skips selecting the first row, so the earlier selection can be restored afterwards.
    /// </summary>
    private bool _isRefreshingParticipants;

    private IBaseObjectModel _baseObjectModel;

    private IContainer components;
    #region Properties

    /// <summary>
    /// Gives access to the UltraGrid instance of the participant list.
    /// </summary>
    public UltraGrid Grid => objectList.Grid;

    public string GridName { get; set; }

    /// <summary>
    /// The participant type on whose data this control is operating.
    /// </summary>
    public string ParticipantTypeCode { get; set; }
    #endregion
    #region Methods

    /// <summary>
    /// Searches the model's binding list for this type, not the grid rows, and returns null if no
    /// participant has that id.
    /// </summary>
    public ParticipantRowModel GetItem(Guid id)
    {
      return _model.GetParticipantBinding(ParticipantTypeCode).FirstOrDefault(p => p.Id == id);
    }

    /// <summary>
    /// Scans the grid's rows and casts each list object to ParticipantRowModel; returns null when
    /// no row matches.
    /// </summary>
    private UltraGridRow GetGridRow(Guid id)
    {
      return Grid.Rows.FirstOrDefault(r => ((ParticipantRowModel)r.ListObject).Id == id);
    }

    /// <summary>
    /// Opens the editor only if the item has a row in this grid; otherwise the selection is cleared
    /// and nothing else happens.
    /// </summary>
    public void EditItem(ParticipantRowModel item)
    {
      if (item == null)
        return;

      // select the row first to be more consistent
      Grid.Selected.Rows.Clear();
      var row = GetGridRow(item.Id);
      if (row != null)
      {
        row.Selected = true;
        editControl.Edit(item);
        ShowEdit();
        editControl.Grid.Focus();
      }
    }
    #endregion

    /// <summary>
    /// A cast, so the assigned model must be a GlobalMetaModel for the data provider calls below to
    /// succeed.
    /// </summary>
    private GlobalMetaModel _globalMetaModel => (GlobalMetaModel)_model;
    /// <summary>
    /// Create the control, but do not initialize the view-model for late initialization.
    /// </summary>
    public ParticipantControl()
    {
      InitializeComponent();

      InitializeCommands();
      AttachEventHandlers();
    }

    /// <summary>
    /// Sets the type code before InitializeCommands runs, which lets the Set Default item be added
    /// for "CON"; the parameterless constructor leaves the code null at that point.
    /// </summary>
    public ParticipantControl(string participantTypeCode)
    {
      InitializeComponent();

      ParticipantTypeCode = participantTypeCode;
      InitializeCommands();
      AttachEventHandlers();
    }

    /// <summary>
    /// The project model; setting it also applies its template to this control.
    /// </summary>
    internal IBaseObjectModel BaseObjectModel
    {
      get => _baseObjectModel;
      // The value must not be null, since its Template is read right away.
      set
      {
        _baseObjectModel = value;
        this.Template = _baseObjectModel.Template;
      }
    }

    internal IParticipantObjectModel Model
    {
      get => _model;
      // Detaches from the previous model's binding first, so a replaced model no longer drives
      // this control's selection. The new model must be a GlobalMetaModel, because its
      // ProjectModel becomes BaseObjectModel before PrepareGrid binds and loads.
      set
      {
        if (_model != null)
          ClearModelReferences();

        _model = value;
        BaseObjectModel = ((GlobalMetaModel)_model).ProjectModel;
        _model.GetParticipantBinding(ParticipantTypeCode).ListChanged += ParticipantsListChanged;
        PrepareGrid();
      }
    }

    /// <summary>
    /// Checked when the user starts an action and uses the notifying permission check.
    /// CanEditSilently serves instead to enable buttons on every selection or clipboard change.
    /// </summary>
    private static bool CanEdit
    {
      get
      {
        return WCProject.CurrentProject.IsLicenseValid &&
               TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(
                 PermissionType.UpdateCatalogueData);
      }
    }

    private static bool CanEditSilently
    {
      get
      {
        return WCProject.CurrentProject.IsLicenseValid &&
               TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.UpdateCatalogueData);
      }
    }

    /// <summary>
    /// Binds the data source before applying layout and columns, so the column configuration acts
    /// on the bound list. The edit grid gets its own binding list built from the column info,
    /// separate from the listing.
    /// </summary>
    private void PrepareGrid()
    {
      // define the main listing
      Grid.DataSource = _model.GetParticipantBinding(ParticipantTypeCode);
      Grid.UpdateGridLayout(_baseObjectModel.GridListFont, Color.LightSteelBlue);
      GridConfig tableConfig = new GridConfig
      {
        Columns = _model.GetParticipantBinding(ParticipantTypeCode).Columns,
        ApplicationConfig = TORLATIXCommon.Application.Configuration,
        UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
      };
      Grid.UpdateColumns(tableConfig);

      // also define the editing grid
      editControl.Grid.DataSource
        = new WCv2GridModelBindingList<ParticipantRowModel>(_model.GetParticipantColumnsInfo(true));
      editControl.UpdateFont(_baseObjectModel.GridEditFont);
      editControl.UpdateEditColumns(true);
      // handle special things in the edit grid
      editControl.Grid.ClickCellButton += OnGrid_ClickCellButton;

      // Tag is read as a string (null if it is anything else) and passed on to the model's
      // refresh.
      _model.RefreshParticipants(Tag as string);

      // this must happen after refreshing all participants, since it's using the resulting count of the data source
      SelectFirstListItem();
    }

    private void OnGrid_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      // Looks up the clicked column in both column-info sets the model provides; any column that
      // is not a file picker is ignored.
      var columnInfo = _model.GetParticipantColumnsInfo(false)
        .Union(_model.GetParticipantColumnsInfo(true))
        .Distinct()
        .ToList()
        .FirstOrDefault(t => t.BoundColumn == e.Cell.Column.Key);
      if (columnInfo?.ControlType != BaseInputType.FilePicker)
        return;

      using (var openFileDialog = new OpenFileDialog())
      {
        openFileDialog.Filter = "All files (*.*)|*.*";
        openFileDialog.InitialDirectory = System.IO.Path.Combine(
            TORLATIXCommon.Application.Environment.DataRoot,
            "Common",
            "Logo");
        openFileDialog.CheckFileExists = true;
        openFileDialog.Title = Translation.Txt(CLASS_NAME, "Grid_ClickCellButton_FilePicker", "Select a file");

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          // Keeps only the name after the last backslash, so "D:\Img\acme.png" gives "acme.png";
          // with no backslash LastIndexOf returns -1 and the whole name is kept.
          var sFileName = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
          string fileExtension;
          // Only the logo column checks the file type and copies the file into the logo folder;
          // other file picker columns just store the picked name.
          if (columnInfo.BoundColumn.EqualsCaseLess(                "P_LogoFile"))
          {
            if (!IsValidFileExtension(openFileDialog.FileName, out fileExtension))
            {
              string message = Translation.Msg(CLASS_NAME, "WrongLogoFileType", "The selected file type ({0}) is not allowed!",fileExtension);
              string caption = Translation.Msg(CLASS_NAME, "CaptionWrongLogoFileType", "Wrong file type");
              VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              return;
            }

            // Copies only when the file lies outside the logo folder (prefix compared without
            // regard to case) and no file of that name is there yet. An existing file is left in
            // place, and the cell then names that file.
            if (!openFileDialog.FileName.ToUpperInvariant().StartsWith(openFileDialog.InitialDirectory.ToUpperInvariant()) &&
              !System.IO.File.Exists(System.IO.Path.Combine(openFileDialog.InitialDirectory, sFileName)))
            {
              System.IO.File.Copy(openFileDialog.FileName, System.IO.Path.Combine(openFileDialog.InitialDirectory, sFileName));
            }
          }

          // The cell stores the bare file name, not the full path.
          e.Cell.Value = sFileName;
        }
      }
    }

    /// <summary>
    /// A file without an extension gives an empty string, which is not in the blacklist and so
    /// passes.
    /// </summary>
    private static bool IsValidFileExtension(string filePath, out string extensionToCheck)
    {
      extensionToCheck = System.IO.Path.GetExtension(filePath)?.ToUpper() ?? string.Empty;
      return !_participantLogoFileExtentionsBlacklist.Contains(extensionToCheck);
    }

    /// <summary>
    /// Select the first element in the list of participants.
    /// This requires the rows to be initialized, then it's just selecting the first one.
    /// </summary>
    private void SelectFirstListItem()
    {
      if (Grid.Rows.Count > 0)
      {
        var row = Grid.Rows[0];
        row.Selected = true;
        row.Activated = true;
      }
    }

    /// <summary>
    /// Skipped during a preserving refresh, so RestoreParticipantGridState decides the selection
    /// instead of this handler resetting it to the first row.
    /// </summary>
    private void ParticipantsListChanged(object sender, ListChangedEventArgs e)
    {
      if (_isRefreshingParticipants)
        return;

      SelectFirstListItem();

      // reflect the change
      UpdateClipboardCommands();
    }

    private void ClearModelReferences()
    {
      // Uses the current ParticipantTypeCode to find the binding to detach from.
      _model.GetParticipantBinding(ParticipantTypeCode).ListChanged -= ParticipantsListChanged;
      _model = null;

      // clear the ultragrid
      Grid.DataSource = null;
    }

    #region IGlobalMetaGridControl Member
    object IGlobalMetaGridControl.Tag
    {
      get => this.Tag;
      set => this.Tag = value;
    }

    string IGlobalMetaGridControl.Name => this.Name;

    public void CancelEdit()
    {
      if (IsInEditMode)
        HideEdit();
    }

    /// <summary>
    /// Gives access to the legacy database entity object of a participant.
    /// </summary>
    /// <param name="id">Participant ID to be fetched</param>
    /// <returns>The legacy entity object from the PARTICIPANT table of the ValvaRia database</returns>
    public PARTICIPANT GetLegacyEntityObject(Guid id)
    {
      return _model.GetGlobalParticipantEntityObject(id);
    }
    #endregion

    #region Initialize events, commands and layout

    /// <summary>
    /// Setup all action items for copy and paste including keyboard accelerators.
    /// </summary>
    protected override void InitializeCommands()
    {
      // add base items, like editing, saving, deleting
      base.InitializeCommands();

      var buttonSize = new System.Drawing.Size(24, 24);
      var options = new ItemOptions
      {
        Align = Alignment.Left,
        Size = buttonSize,
        AcceptFocus = false,
        Margin = new Padding(0, 0, 6, 0)
      };

      // Copy/Paste items are duplicated in each participant control, but their state
      // is changed through UpdateClipboardCommands
      var copyItem = ActionItem.CreateCopyItem(Translation.Txt(CLASS_NAME, "TxtCopy", "Copy"), CopyParticipant);
      copyItem.Options = options;
      objectList.ActionPanel.Add(copyItem);
      var pasteItem = ActionItem.CreatePasteItem(Translation.Txt(CLASS_NAME, "TxtPaste", "Paste"), PasteParticipant);
      pasteItem.Options = options;
      objectList.ActionPanel.Add(pasteItem);
      // Read while commands are built, so only a control constructed with the "CON" type code gets
      // the Set Default action.
      if (ParticipantTypeCode == "CON")
      {
        var setDefaultItem = ActionItem.CreateSetDefault(Translation.Txt(CLASS_NAME, "ContextMenuList_SetDefault", "Set Default"), OnSetDefaultClick);
        objectList.ActionPanel.Add(setDefaultItem);
      }

      CheckLicenseAndPermissions();
      // Sets the first enabled state of copy and paste from the selection and the clipboard
      // content.
      UpdateClipboardCommands();
    }

    /// <summary>
    ///  Attach all event handlers used in the code 
    /// </summary>
    protected override void AttachEventHandlers()
    {
      base.AttachEventHandlers();

      objectList.Grid.KeyDown += ParticipantGrid_KeyDown;
      objectList.Grid.AfterSelectChange += ParticipantGrid_AfterSelectChange;
      // The clipboard event is static; DetachEventHandlers removes this handler so the static
      // event stops referencing this control.
      ParticipantClipboard.ItemChanged += ParticipantClipboard_ItemChanged;
    }

    /// <summary>
    /// Detach all event handlers used in the code. Usually used during dispose.
    /// </summary>
    protected override void DetachEventHandlers()
    {
      objectList.Grid.KeyDown -= ParticipantGrid_KeyDown;
      objectList.Grid.AfterSelectChange -= ParticipantGrid_AfterSelectChange;
      ParticipantClipboard.ItemChanged -= ParticipantClipboard_ItemChanged;

      base.DetachEventHandlers();
    }

    private void ParticipantClipboard_ItemChanged(object sender, EventArgs e)
    {
      UpdateClipboardCommands();
    }

    private void ParticipantGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
      UpdateClipboardCommands();
    }

    private void ParticipantGrid_KeyDown(object sender, KeyEventArgs e)
    {
      // Handles only Ctrl+C and Ctrl+V; other modifiers are not checked, so Ctrl+Shift+C copies
      // too.
      if (!e.Control || (e.KeyCode != Keys.C && e.KeyCode != Keys.V))
        return;

      if (e.KeyCode == Keys.C)
      {
        CopyParticipant();
      }
      else
      {
        PasteParticipant();
      }

      // Marking the key handled and suppressing the key press keeps the grid from processing it
      // further.
      e.Handled = true;
      e.SuppressKeyPress = true;
    }
    /// <summary>
    /// Replaces the clipboard with the values of all selected rows. Rows without a
    /// GlobalParticipant or legacy entity are skipped, and if every row is skipped the clipboard
    /// ends up empty and paste is disabled.
    /// </summary>
    private void CopyParticipant()
    {
      if (!CanEdit)
        return;

      var participants = Grid.GetMultipleSelected<ParticipantRowModel>();

      if (participants.Count == 0)
        return;

      ParticipantClipboard.Set(participants.Select(row =>
      {
        var globalParticipant = row.DataObject as GlobalParticipant;
        var legacyEntity = globalParticipant?.GetLegacyEntity();
        if (legacyEntity == null)
          return null;

        // Takes all entity values except the excluded fields, so three selected rows yield three
        // dictionaries.
        return legacyEntity.GetAllValues()
                           .Where(value => !_participantClipboardExcludedFields.Contains(value.Key))
                           .ToDictionary(value => value.Key, value => value.Value);
      }).Where(values => values != null));

      UpdateClipboardCommands();
    }

    private void PasteParticipant()
    {
      if (!CanEdit || !ParticipantClipboard.HasItem)
        return;

      // Each stored item becomes one new participant. Its values are copied so the clipboard stays
      // unchanged, then it gets a fresh key, this control's type and a cleared deletion mark, so a
      // participant copied from one type's list can be pasted into another's.
      foreach (var clipboardItem in ParticipantClipboard.Get())
      {
        var participantValues = clipboardItem.Values.ToDictionary(value => value.Key, value => value.Value);
        participantValues["P_PK"] = Guid.NewGuid();
        participantValues["P_Type"] = ParticipantTypeCode;
        participantValues["P_Deleted"] = null;

        _globalMetaModel.ViewModelDataProvider.UpdateGlobalParticipant((Guid)participantValues["P_PK"], participantValues);
      }

      // One reload after all inserts rather than one per item.
      RefreshParticipantsPreservingState();
      UpdateClipboardCommands();
    }

    private void UpdateClipboardCommands()
    {
      // Returns early while the copy item is not in the panel; the paste item is added together
      // with it in InitializeCommands.
      if (!objectList.ActionPanel.Contains("ACTION_COPY"))
        return;

      objectList.ActionPanel["ACTION_COPY"].Enabled =
        CanEditSilently && Grid.GetMultipleSelected<ParticipantRowModel>().Count > 0;
      objectList.ActionPanel["ACTION_PASTE"].Enabled =
        CanEditSilently && ParticipantClipboard.HasItem;
    }

    public void RefreshParticipants()
    {
      RefreshParticipantsPreservingState();
    }

    private void RefreshParticipantsPreservingState()
    {
      // Remembers the active row's id, reloads with ListChanged handling suppressed, then
      // reselects that row; the finally block resets the flag even if the refresh throws.
      var selectedParticipantId =
        (Grid.ActiveRow?.ListObject as ParticipantRowModel)?.Id;

      _isRefreshingParticipants = true;
      try
      {
        _model.RefreshParticipants(Tag as string);
      }
      finally
      {
        _isRefreshingParticipants = false;
      }

      RestoreParticipantGridState(selectedParticipantId);
      UpdateClipboardCommands();
    }

    private void RestoreParticipantGridState(Guid? participantIdToRestore)
    {
      // Falls back to the first row when no id was active or its row is gone, for example after
      // deleting it.
      var rowToRestore = participantIdToRestore.HasValue ? GetGridRow(participantIdToRestore.Value) : null;
      if (rowToRestore == null)
      {
        SelectFirstListItem();
        return;
      }

      // Clears the selection so only the restored row ends up selected, activated and scrolled
      // into view.
      Grid.Selected.Rows.Clear();
      rowToRestore.Selected = true;
      rowToRestore.Activated = true;
      Grid.ActiveRowScrollRegion.ScrollRowIntoView(rowToRestore);
    }

    private void OnSetDefaultClick()
    {
      // Acts on the active row, not on the full selection.
      var participantRow = Grid.ActiveRow?.ListObject as ParticipantRowModel;
      if (participantRow == null)
        return;

      // a participant can only be the default of a specific participant-type!
      _globalMetaModel.ViewModelDataProvider.SetDefaultGlobalParticipant(participantRow.Id);

      // fetch new values, in case something changed about the participants
      RefreshParticipantsPreservingState();

      // event for plugins
      if (SetDefault != null)
      {
        // The success message is shown only when SetDefault has subscribers, since it sits inside
        // this check.
        SetDefault(this, participantRow);

        // inform the user
        VXMessageBox.Show(
          Translation.Msg(CLASS_NAME, "ExecuteSetDefault_Success", "Default participant sucessfully changed"),
          TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
    #endregion

    #region Editing

    protected override void OnCreateClick()
    {
      if (!CanEdit)
        return;

      // Nothing is written here; the new item only appears in the editor until OnEditSave passes
      // it to the data provider.
      var item = _model.CreateNewParticipant(ParticipantTypeCode);
      editControl.Edit(item);
      ShowEdit();
    }

    protected override void OnEditClick()
    {
      if (!CanEdit)
        return;

      // Uses the single selected row; with nothing selected the editor stays closed.
      var row = objectList.Grid.GetSelected<ParticipantRowModel>();
      if (row == null)
        return;

      editControl.Edit(row);
      ShowEdit();
    }

    protected override void OnEditSave()
    {
      if (!CanEdit)
        return;

      // Writes the merged modifications and reloads while keeping the selection, then leaves edit
      // mode and notifies listeners. ParticipantSaved gets the entity fetched again by id after
      // the save.
      var editItem = editControl.GetObject();

      Dictionary<string, object> modifiedValues = editItem.GetMergedModificationsDictionary();

      _globalMetaModel.ViewModelDataProvider.UpdateGlobalParticipant(editItem.Id, modifiedValues);
      RefreshParticipantsPreservingState();

      HideEdit();
      EditModeExited?.Invoke(this, EventArgs.Empty);

      // this event notifies other plugins
      ParticipantSaved?.Invoke(this, _globalMetaModel.ViewModelDataProvider.GetGlobalMetaEntityObject<PARTICIPANT>(t => t.P_PK == editItem.Id));
    }

    /// <summary>
    /// The user discards the changes, hide edit mode and update connected controls
    /// </summary>
    protected override void OnEditCancel()
    {
      base.OnEditCancel();

      EditModeExited?.Invoke(this, EventArgs.Empty);
    }

    protected override void OnDeleteClick()
    {
      if (!CanEdit)
        return;

      var rows = objectList.Grid.GetMultipleSelected<ParticipantRowModel>();
      if (rows.Count > 0)
      {
        // One confirmation for the whole count, then all selected participants are deleted in one
        // provider call.
        if (ConfirmDeletion(rows.Count))
        {
          _globalMetaModel.ViewModelDataProvider.DeleteGlobalParticipants(rows.Select(t => t.Id));
          RefreshParticipantsPreservingState();
        }
      }
    }

    #endregion

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.Name = "ParticipantControl";
      this.ResumeLayout(false);
    }
  }
}
