/*
 * Wraps another row model so the node wizard grid can edit it, forwarding values, change tracking,
 * references, deletes and updates to the wrapped model. It relays the wrapped model's template
 * changes. It intercepts depth-to-invert edits on existing rows to confirm them and to set whether
 * invert levels are recalculated after saving. Whether the row can be edited is decided once, at
 * construction. Call DetachEventHandlers when the wrapper is dropped, since the wrapped model's
 * events keep references to it.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    public class NodeWizardRowModel : TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.EditModelBase
    {
        /// <summary>
        /// All data work is delegated here; the base only shares the same entity, which Id reads.
        /// </summary>
        private EditModelBase _wrappedRowModel;
        public override Guid Id => _entity.GetId();
        public override bool MetaDB => false;

        public event EventHandler? RowChanged;

        public bool IsValid { get; set; }

        public string ValidationMessage { get; set; }

        public override bool IsNew => _wrappedRowModel.IsNew;

        public bool CanEdit => _canEdit;
        private bool _canEdit = true;
        public NodeWizardRowModel(TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.EditModelBase rowModel, ViewModelDataProvider dataProvider) : base((EntityObject)rowModel.DataObject, dataProvider)
        {
            _wrappedRowModel = rowModel;
            _wrappedRowModel.TemplateChanged += OnTemplateChanged;
            _wrappedRowModel.BeforeFieldValueChanged += OnBeforeFieldValueChanged;

            // Editing is off in viewer mode and for an old inspection. Otherwise it needs the
            // license feature check to return Valid, except that a wrapped NodeRowModel skips that
            // check.
            _canEdit = !Super.ViewerMode
                && (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(1002).Value == TORLATIX.Net.Enums.LicResult.Valid || _wrappedRowModel is NodeRowModel)
                && !(_wrappedRowModel is NodInspRowModel nodInspRowModel && nodInspRowModel.IsOld);
        }

        public override void ExecuteCalculateInvertLevels()
        {
            _wrappedRowModel.ExecuteCalculateInvertLevels();
        }

        /// <summary>
        /// Unsubscribes from the wrapped model's events so it no longer calls back into this
        /// wrapper.
        /// </summary>
        public void DetachEventHandlers()
        {
            if (_wrappedRowModel != null)
            {
                _wrappedRowModel.TemplateChanged -= OnTemplateChanged;
                _wrappedRowModel.BeforeFieldValueChanged -= OnBeforeFieldValueChanged;
            }
        }

        public bool RunCalculateInvertLevelsAfterSave
        {
            get => _wrappedRowModel.RunCalculateInvertLevelsAfterSave;
            set => _wrappedRowModel.RunCalculateInvertLevelsAfterSave = value;
        }


        public override bool RevertChange(string fieldName)
        {
            return _wrappedRowModel.RevertChange(fieldName);
        }

        public override bool HasChanges(bool ignoreDefaulted = false)
        {
            return _wrappedRowModel.HasChanges(ignoreDefaulted);
        }

        public override bool IsFieldChanged(string fieldName)
        {
            return _wrappedRowModel.IsFieldChanged(fieldName);
        }

        protected void OnBeforeFieldValueChanged(EditModelBase sender, string fieldName, string fieldCaption, object? oldValue, object? newValue, ref bool cancel)
        {
            // Only existing rows are checked, and the field name is compared through
            // EqualsCaseLess; other fields pass through unchanged.
            if (!IsNew && nameof(NODE.OBJ_DepthToInvert).EqualsCaseLess(fieldName))
            {
                // When the user has chosen to remember the answer, no dialog is shown and the
                // stored last choice is used. The two callbacks save a new choice and the remember
                // flag to UISettings.
                bool showConfirmationDialog = !UISettings.Current.NodeRowModel_DepthChange_RememberChoice;
                var lastChoice = UISettings.Current.NodeRowModel_DepthChange_LastChoice;

                var runCalculateInvertLevelsAfterSave = ObjectEditValidation.ValidateDepthFieldChange(sender, showConfirmationDialog, lastChoice, fieldCaption,
                    choice => UISettings.Current.NodeRowModel_DepthChange_LastChoice = choice,
                    remeber => UISettings.Current.NodeRowModel_DepthChange_RememberChoice = remeber);

                this.RunCalculateInvertLevelsAfterSave = runCalculateInvertLevelsAfterSave;
                // A false result cancels the edit, so the old depth stays and no recalculation is
                // scheduled.
                cancel = !runCalculateInvertLevelsAfterSave;
            }
        }

        /// <summary>
        /// Only this overload raises RowChanged; setting a value by bound column name does not.
        /// </summary>
        public override void SetValue(Core.UI.Infrastructure.GridColumnInfo column, object value)
        {
            _wrappedRowModel.SetValue(column, value);
            this.RowChanged?.Invoke(this, new EventArgs());
        }

        public override void SetValue(string boundColumn, object value)
        {
            _wrappedRowModel.SetValue(boundColumn, value);
        }

        public override object GetValue(Core.UI.Infrastructure.GridColumnInfo column)
        {
            return _wrappedRowModel.GetValue(column);
        }

        public override object GetValue(string boundColumn)
        {
            return _wrappedRowModel.GetValue(boundColumn);
        }

        /// <summary>
        /// Left empty, so invalidation is not passed on to the wrapped model.
        /// </summary>
        public override void Invalidate()
        {
            //Do nothing
        }

        public override void Delete()
        {
            _wrappedRowModel.Delete();
        }

        public override bool TrySetOrUpdateNewReference(Core.UI.Infrastructure.GridColumnInfo column, string key, out Guid newReference)
        {
            return _wrappedRowModel.TrySetOrUpdateNewReference(column, key, out newReference);
        }

        /// <summary>
        /// Objects that are not an EntityObject are ignored. Otherwise both the wrapper's entity
        /// and the wrapped model are switched, so Id stays in step.
        /// </summary>
        public override void Update(object dataObject)
        {
            if (dataObject is EntityObject entityObject)
            {
                _entity = entityObject;
                _wrappedRowModel.Update(entityObject);
            }
        }

        public override bool ReferenceCreated(Core.UI.Infrastructure.GridColumnInfo column)
        {
            return _wrappedRowModel.ReferenceCreated(column);
        }

        private void OnTemplateChanged(object sender, Guid templateId)
        {
            RaiseTemplateChanged(templateId);
        }

    }
}
