/*
 * Lets the user delete chosen media types, linked reference items or whole observations for one or
 * more observations. A caller builds it with a data context and an optional template view, then
 * calls one of the InitializeObservation(s) methods, which fill m_observations and, for a single
 * observation, the checked list. The list holds MediaTypeField items and plain string reference
 * items side by side. Pressing OK passes each observation and the checked items to
 * DeleteMediaService.PerformDelete, then saves once. Column captions come from the template view
 * and are handed to the service as a callback.
 */
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win.UltraWinProgressBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
    public class DeleteMediaDialog: Form
    {
        private readonly DeleteMediaService _service;
        private readonly TemplateView? _templateView;
        /// <summary>
        /// Stays null until an Initialize method runs, and buttonOK1_Click reads its Count, so one
        /// of those methods must be called before OK.
        /// </summary>
        List<EntityObject>? m_observations;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DeleteMediaDialog";

        private IContainer components;
        private CheckedListBox lstDelMedia;
        private CheckBox chkDelObservation;
        private ButtonCancel buttonCancel1;
        private ButtonOK buttonOK1;
        private UltraProgressBar deleteProgress;


        /// <summary>
        /// Builds the controls only; _service and _templateView are left unset by this constructor.
        /// </summary>
        public DeleteMediaDialog()
        {
            InitializeComponent();
            chkDelObservation.Checked = false;
        }

        public DeleteMediaDialog(WCUSEREntities dbContext, TemplateView? templateView)
        {
            InitializeComponent();
            _templateView = templateView;

            // InitializeComponent starts the OK button disabled, so it is enabled here; clearing
            // both button texts leaves only their images.
            buttonOK1.Enabled = true;
            buttonOK1.Text = "";
            buttonCancel1.Text = "";

            InitializeLanguage();
            InitializeEventHandlers();

            _service = new DeleteMediaService(dbContext);
            chkDelObservation.Checked = false;
        }

        private void InitializeLanguage()
        {
            this.Text = Translation.Txt(CLASS_NAME, "Form_Text", "Delete observation, media files");
            chkDelObservation.Text = Translation.Txt(CLASS_NAME, "chkDelObservation", "Delete whole observation");
        }

        private void InitializeEventHandlers()
        {
            chkDelObservation.CheckedChanged += new EventHandler(this.chkDelObservation_CheckedChanged);
        }

        public void InitializeObservation(EntityObject obs)
        {
            m_observations = [obs];
            InitializeCheckboxes(obs);
        }

        /// <summary>
        /// Media types are added as MediaTypeField objects and references as strings, because
        /// buttonOK1_Click tells the two kinds apart by type with OfType.
        /// </summary>
        private void InitializeCheckboxes(EntityObject obs)
        {
            IEnumerable<MediaTypeField> availableMediaTypes = _service.GetAvailableMediaTypes(obs, GetColumnCaption);
            foreach (MediaTypeField field in availableMediaTypes)
            {
                lstDelMedia.Items.Add(field);
            }

            // SECOBS is tested before NODOBS; an observation of neither type gets only media-type
            // items.
            SECOBS lateralObs = obs as SECOBS;
            if (lateralObs != null)
            {
                string linkOnlyText = Translation.Txt(CLASS_NAME, "linkOnlyAnnotation", "(link only)");
                // In the single-observation path m_observations holds only obs, so this set
                // contains just its own OBS_PK.
                HashSet<Guid> otherSelectedLateralIds = [.. m_observations.OfType<SECOBS>().Select(x => x.OBS_PK)];
                IEnumerable<string> refItems = _service.GetLateralRefItems(lateralObs, otherSelectedLateralIds, GetColumnCaption, linkOnlyText);
                foreach (string item in refItems)
                {
                    lstDelMedia.Items.Add(item);
                }
            }
            else
            {
                NODOBS nodeObs = obs as NODOBS;
                if (nodeObs != null)
                {
                    string linkOnlyTextEntry = Translation.Txt(CLASS_NAME, "nodObsEntryLinkOnlyAnnotation", "(link only)");
                    HashSet<Guid> otherSelectedNodeIds = [.. m_observations.OfType<NODOBS>().Select(x => x.OBS_PK)];
                    IEnumerable<string> refItems = _service.GetEntryRefItems(nodeObs, otherSelectedNodeIds, GetColumnCaption, linkOnlyTextEntry);
                    foreach (string item in refItems)
                    {
                        lstDelMedia.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// With more than one observation, only the texts change and the list stays empty; with
        /// exactly one, InitializeObservation replaces m_observations with a new one-item list
        /// holding that same object; with none, nothing else is set.
        /// </summary>
        public void InitializeObservations(List<Guid> observationIds, bool isPipe)
        {
            m_observations = _service.LoadObservations(observationIds, isPipe);
            
            if (m_observations.Count > 1)
            {
                this.Text = Translation.Txt(CLASS_NAME, "Form_Text_Multiple_Delete", "Delete selected observations, media files");
                chkDelObservation.Text = Translation.Txt(CLASS_NAME, "chkDelObservationMultipleDelete", "Delete whole observations");
            }
            else if (m_observations.Count > 0)
            {
                InitializeObservation(m_observations[0]);
            }
        }
        
        /// <summary>
        /// The list is not filled here, so on OK the checked-item sequences are empty and only the
        /// whole-observation checkbox affects the delete.
        /// </summary>
        public void InitializeObservations(List<EntityObject> observations)
        {
            m_observations = observations;
            
            this.Text = Translation.Txt(CLASS_NAME, "Form_Text_Multiple_Delete", "Delete selected observations, media files");
            chkDelObservation.Text = Translation.Txt(CLASS_NAME, "chkDelObservationMultipleDelete", "Delete whole observations");
        }

        private void chkDelObservation_CheckedChanged(object sender, EventArgs e)
        {
            //delete whole observation, use list only for information (all checkbox should be set)
            for (int i = 0; i < lstDelMedia.Items.Count; i++)
            {
                // Copies the checkbox state to every item present at that moment, so unchecking it
                // also clears any items the user had ticked.
                lstDelMedia.SetItemChecked(i, chkDelObservation.Checked);
            }
        }

        private string m_refObjectColumnName = "";
        private void buttonOK1_Click(object sender, EventArgs e)
        {
            // Determine the reference object column name
            bool isNodeView = FormBase.ActiveForm.Model is NodeModel;
            // The key depends on whether the active form's model is a NodeModel; its caption is
            // passed to every PerformDelete call.
            string columnName = isNodeView ? "OBS_Entry_REF.NOE_Key" : "OBS_LateralSection_REF.OBJ_Key";
            m_refObjectColumnName = GetColumnCaption(columnName);

            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;

            deleteProgress.Value = 0;
            deleteProgress.Maximum = m_observations.Count;
            // The bar is shown only for more than three observations, for example four.
            if (m_observations.Count > 3)
            {
                deleteProgress.Visible = true;
            }

            // These are deferred queries over CheckedItems and are read again each time the
            // service enumerates them; the form is disabled meanwhile.
            IEnumerable<MediaTypeField> checkedMediaTypes = lstDelMedia.CheckedItems.OfType<MediaTypeField>();
            IEnumerable<string> checkedLateralRefs = lstDelMedia.CheckedItems.OfType<string>();
            bool deleteWholeObservation = chkDelObservation.Checked;

            foreach (var obs in m_observations)
            {
                _service.PerformDelete(obs, checkedMediaTypes, checkedLateralRefs, deleteWholeObservation, m_refObjectColumnName, m_observations);
                
                deleteProgress.IncrementValue(1);
            }

            // Changes are saved once after the loop; an exception from PerformDelete skips this
            // save and the cursor and enable reset below.
            _service.SaveChanges();

            Cursor.Current = Cursors.Default;
            this.Enabled = true;
            Close();
        }

        private void buttonCancel1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private string GetColumnCaption(string columnName)
        {
            // Returns an empty string when there is no template view, no columns, or no column
            // bound to columnName.
            return _templateView?.Columns?.FirstOrDefault(col => col.GetBoundColumn() == columnName)?.GetCaption() ?? string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel buttons carry DialogResult values and serve as AcceptButton and
        /// CancelButton, and CheckOnClick lets a single click toggle a list item.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeleteMediaDialog));
            this.lstDelMedia = new CheckedListBox();
            this.chkDelObservation = new CheckBox();
            this.buttonCancel1 = new ButtonCancel();
            this.buttonOK1 = new ButtonOK();
            this.deleteProgress = new UltraProgressBar();
            this.SuspendLayout();
            // 
            // lstDelMedia
            // 
            this.lstDelMedia.FormattingEnabled = true;
            this.lstDelMedia.Location = new Point(12, 32);
            this.lstDelMedia.Name = "lstDelMedia";
            this.lstDelMedia.Size = new Size(300, 139);
            this.lstDelMedia.TabIndex = 0;
            this.lstDelMedia.CheckOnClick = true;
            // 
            // chkDelObservation
            // 
            this.chkDelObservation.AutoSize = true;
            this.chkDelObservation.Location = new Point(12, 12);
            this.chkDelObservation.Name = "chkDelObservation";
            this.chkDelObservation.Size = new Size(80, 17);
            this.chkDelObservation.TabIndex = 1;
            this.chkDelObservation.Text = "checkBox1";
            this.chkDelObservation.UseVisualStyleBackColor = true;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = DialogResult.Cancel;
            this.buttonCancel1.Image = (Image)resources.GetObject("buttonCancel1.Image");
            this.buttonCancel1.Location = new Point(234, 184);
            this.buttonCancel1.Margin = new Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new Size(78, 36);
            this.buttonCancel1.TabIndex = 5;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            this.buttonCancel1.Click += new EventHandler(this.buttonCancel1_Click);
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = (Image)resources.GetObject("buttonOK1.Image");
            this.buttonOK1.Location = new Point(155, 184);
            this.buttonOK1.Margin = new Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new Size(75, 36);
            this.buttonOK1.TabIndex = 4;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.buttonOK1.Click += new EventHandler(this.buttonOK1_Click);
            // 
            // deleteProgress
            // 
            this.deleteProgress.Location = new Point(12, 184);
            this.deleteProgress.Name = "deleteProgress";
            this.deleteProgress.Size = new Size(138, 23);
            this.deleteProgress.TabIndex = 6;
            this.deleteProgress.Text = "[Formatted]";
            this.deleteProgress.Visible = false;
            // 
            // DeleteMediaDialog
            // 
            this.AcceptButton = this.buttonOK1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel1;
            this.ClientSize = new Size(326, 231);
            this.Controls.Add(this.deleteProgress);
            this.Controls.Add(this.buttonCancel1);
            this.Controls.Add(this.buttonOK1);
            this.Controls.Add(this.chkDelObservation);
            this.Controls.Add(this.lstDelMedia);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteMediaDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DeleteMediaDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
