/*
 * Base for grid row models that stage edits over a data entity, either an entity-framework
 * EntityObject or a keyed data entity accessed through its legacy entity. Field edits collect in a
 * dictionary keyed by field name, and objects created for reference columns collect in a second
 * one. Reads check the edits before the entity, so the grid shows pending values. Changes leave
 * the model through GetChanges and SaveChanges for EntityObject models, through
 * GetMergedModificationsDictionary for keyed-entity models, or through Merge, which writes the
 * edits into the entity itself.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using CalveFen.Data.Model.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    public abstract class EditModelBase : IBaseGridRowModel
    {
        /// <summary>
        /// A handler sets cancel to true to veto the change, and the new value is then not
        /// recorded.
        /// </summary>
        public delegate void FieldValueChangedHandler(EditModelBase sender, string fieldName, string fieldCaption, object oldValue, object newValue, ref bool cancel);

        /// <summary>
        /// Records an object created for a reference column so it can be saved together with the
        /// owning row and shown by its key.
        /// </summary>
        protected class ObjectReference
        {
            public Guid Id { get; set; }

            public EntityObject Object { get; set; }

            public string Key { get; set; }

            public string KeyFieldName { get; set; }

            public bool IsMetaDBObject { get; set; }
        }

        protected ViewModelDataProvider _dataProvider;

        protected EntityObject _entity;

        protected IWCv2KeyedDataEntity _wcv2Entity;

        public List<Guid> GroupByExternalId;

        /// <summary>
        /// Pending edits keyed by field name. The presence of a key, even one holding null, counts
        /// as a modification.
        /// </summary>
        protected Dictionary<string, object> _fieldsModified = new Dictionary<string, object>();

        /// <summary>
        /// Objects created by TrySetOrUpdateNewReference, keyed by the name of the referencing
        /// field.
        /// </summary>
        protected Dictionary<string, ObjectReference> _createdReferences = new Dictionary<string, ObjectReference>();

        public abstract Guid Id { get; }

        public abstract bool MetaDB { get; }

        public event EventHandler<Guid> TemplateChanged;

        public event FieldValueChangedHandler BeforeFieldValueChanged;

        protected EditModelBase(EntityObject entity, ViewModelDataProvider dataProvider)
        {
            _entity = entity;
            _dataProvider = dataProvider;
            // Type is the runtime type of the wrapped object, and MergeField uses it to look up
            // property types.
            Type = ((object)entity).GetType();
        }

        protected EditModelBase(IWCv2KeyedDataEntity entity, ViewModelDataProvider dataProvider)
        {
            _wcv2Entity = entity;
            _dataProvider = dataProvider;
            Type = ((object)entity).GetType();
        }

        /// <summary>
        /// The EntityObject takes precedence; with neither entity set, the result is null.
        /// </summary>
        protected object EntityGetValue(string fieldName)
        {
            if (_entity != null)
            {
                return _entity.GetValue(fieldName);
            }
            if (_wcv2Entity != null)
            {
                return _wcv2Entity.GetLegacyEntity().GetValue<object>(fieldName);
            }
            return null;
        }

        /// <summary>
        /// With neither entity set, the write does nothing.
        /// </summary>
        protected void EntitySetValue(string fieldName, object value)
        {
            if (_entity != null)
            {
                _entity.SetValue(fieldName, value);
            }
            else if (_wcv2Entity != null)
            {
                _wcv2Entity.GetLegacyEntity().SetValue(fieldName, value);
            }
        }

        public virtual bool IsNew { get; protected set; }

        public bool IsClone { get; protected set; }

        public bool IsDeleted { get; protected set; }

        public Type Type { get; }

        public object DataObject
        {
            get
            {
                object dataObject = _entity;
                if (dataObject == null)
                {
                    dataObject = _wcv2Entity;
                }
                return dataObject;
            }
        }

        public Dictionary<string, object> GetModifiedFields()
        {
            // Returns a copy, so callers can enumerate it while the model keeps changing.
            return new Dictionary<string, object>(_fieldsModified);
        }

        public NodeWizardRowModel ToNodeWizardModel()
        {
            return new NodeWizardRowModel(this, _dataProvider);
        }

        /// <summary>
        /// Tracking is cleared only after the provider call returns. GetChanges throws for
        /// keyed-entity models, so this path serves EntityObject models.
        /// </summary>
        public void SaveChanges()
        {
            _dataProvider.SaveChanges(GetChanges());
            IsNew = false;
            ClearChanges();
        }

        public virtual void ExecuteCalculateInvertLevels()
        {
        }

        public bool RunCalculateInvertLevelsAfterSave { get; set; }

        /// <summary>
        /// Field edits are checked first, so when a name has both an edit and a created reference,
        /// each call removes only one of them.
        /// </summary>
        public virtual bool RevertChange(string fieldName)
        {
            if (FieldModified(fieldName))
            {
                _fieldsModified.Remove(fieldName);
                return true;
            }
            if (_createdReferences.ContainsKey(fieldName))
            {
                _createdReferences.Remove(fieldName);
                return true;
            }
            return false;
        }

        public void ClearChanges()
        {
            _fieldsModified.Clear();
            _createdReferences.Clear();
        }

        /// <summary>
        /// The base version resolves nothing and returns true with Guid.Empty, which makes
        /// TrySetOrUpdateNewReference create a new object.
        /// </summary>
        public virtual bool TrySetOrUpdateReference(string refFieldName, string propertyNameInReferencedObject, string newKey, out Guid newReference)
        {
            newReference = Guid.Empty;
            return true;
        }

        public virtual bool TrySetOrUpdateNewReference(GridColumnInfo column, string key, out Guid newReference)
        {
            // For reference columns this is the Reference field rather than the bound column.
            string fieldName = GetFieldName(column);

            // Update existing reference
            if (_createdReferences.TryGetValue(fieldName, out ObjectReference created))
            {
                // Reuses the object created earlier for this field, so typing a new key renames
                // that object instead of creating another one.
                created.Object.SetValue(column.RefDisplayPropertyName, key);
                if (created.KeyFieldName == column.RefDisplayPropertyName)
                {
                    created.Key = key;
                }
                newReference = created.Id;

                // Skip id only update check for node id popup column since it can be edited in grid.
                if (fieldName != "OBJ_FromNode_REF" && fieldName != "OBJ_ToNode_REF" || !UISettings.Current.GeneralSettings_AlwaysShowNodeIdPopup)
                {
                    return true;
                }
            }

            // Update existing or new reference without storing changes to _createdReferences
            if (!TrySetOrUpdateReference(fieldName, column.RefDisplayPropertyName, key, out var id))
            {
                newReference = id;
                return false;
            }
            if (id != Guid.Empty)
            {
                newReference = id;
                return true;
            }

            // Create and store new reference
            bool isMetaDBObject = IsFromMetaDB(column);

            // Example: entering key K1 creates an object of the column's ReferenceType, sets its
            // display property to K1, reads its id and stores it under the field name, so the next
            // edit of this field updates that object.
            EntityObject @object = WCProject.CurrentProject.ObjectCreator.New(column.ReferenceType);
            @object.SetValue(column.RefDisplayPropertyName, key);
            if (@object is PARTICIPANT participant)
            {
                SetParticipantTypeBasedOnVirtualField(participant, column.BoundColumn);
            }
            var id2 = (Guid)@object.GetValue(column.RefIdPropertyName);
            AfterInstanceCreated(@object, fieldName);

            _createdReferences[fieldName] = new ObjectReference
            {
                Id = id2,
                Object = @object,
                Key = key,
                KeyFieldName = column.RefDisplayPropertyName,
                IsMetaDBObject = isMetaDBObject
            };
            newReference = id2;
            return true;
        }

        private void SetParticipantTypeBasedOnVirtualField(PARTICIPANT participant, string virtualFieldName)
        {
            // The checks are independent; a name that matches none of them leaves P_Type
            // unchanged.
            if (virtualFieldName.EqualsCaseLess("V_INS_Customer"))
            {
                participant.P_Type = "CLI";
            }
            if (virtualFieldName.EqualsCaseLess("V_INS_Contractor"))
            {
                participant.P_Type = "CON";
            }
            if (virtualFieldName.EqualsCaseLess("V_INS_Site"))
            {
                participant.P_Type = "MAN";
            }
        }

        protected virtual void AfterInstanceCreated(EntityObject newObject, string refFieldName)
        {
        }

        public virtual object GetValue(GridColumnInfo column)
        {
            // Plain columns return the pending edit if there is one, otherwise the entity value.
            // Reference columns return only the key of a reference created for their display
            // property, otherwise null.
            if (string.IsNullOrEmpty(column.RefersTo))
            {
                if (FieldModified(column))
                {
                    return GetModifiedValue(column);
                }
                return EntityGetValue(column.BoundColumn);
            }
            if (column.IsReferenceSelection && ReferenceCreated(column))
            {
                return GetCreatedReferenceKey(column);
            }
            return null;
        }

        public virtual object GetValue(string boundColumn)
        {
            if (_fieldsModified.TryGetValue(boundColumn, out object value))
            {
                return value;
            }
            return EntityGetValue(boundColumn);
        }

        public virtual string GetStringValue(string boundColumn)
        {
            object value = GetValue(boundColumn);
            // Both DBNull and null yield null.
            if (value != DBNull.Value)
            {
                return value?.ToString();
            }
            return null;
        }

        /// <summary>
        /// Looks up a referenced entity through the provider's cache by id, loading and caching it
        /// on a miss.
        /// </summary>
        public EntityObject GetCachedEntity(Guid id, GridColumnInfo info)
        {
            if (!_dataProvider.TryGetCachedValue(id, out var value))
            {
                // An unknown RefersTo throws. Case order does not matter in a switch, so CATDIR
                // still matches even though it follows default.
                switch (info.RefersTo)
                {
                    case "SYSTPL":
                        value = TemplateCatalogProvider.GetWCTemplate(id);
                        break;
                    case "OPERATOR":
                        value = _dataProvider.GetOperator(id);
                        break;
                    default:
                        throw new Exception("Loading " + info.RefersTo + " is not implemented");
                    case "CATDIR":
                        value = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault((CatalogHeader header) => header.CAT_PK == id);
                        break;
                }
                // The loaded value is cached by id whatever it is. A result that is not an
                // EntityObject comes back as null.
                _dataProvider.SetCachedEntity(id, value);
            }
            return value as EntityObject;
        }

        public virtual void SetValue(GridColumnInfo column, object value)
        {
            // Other reference columns are ignored.
            if (string.IsNullOrEmpty(column.RefersTo) || column.IsReferenceSelection)
            {
                object oldValue = GetValue(column);
                if (!IsBeforeFieldValueChangedCancelled(column, oldValue, value))
                {
                    SetModifiedValue(column, value);
                }
            }
        }

        /// <summary>
        /// Unlike the column overload, this raises no BeforeFieldValueChanged event and leaves
        /// created references untouched.
        /// </summary>
        public virtual void SetValue(string boundColumn, object value)
        {
            if (FieldModified(boundColumn))
            {
                _fieldsModified[boundColumn] = value;
            }
            else
            {
                _fieldsModified.Add(boundColumn, value);
            }
        }

        protected virtual bool IsBeforeFieldValueChangedCancelled(GridColumnInfo column, object oldValue, object newValue)
        {
            bool cancel = false;
            this.BeforeFieldValueChanged?.Invoke(this, column.BoundColumn, column.Caption, oldValue, newValue, ref cancel);
            return cancel;
        }

        protected void RaiseTemplateChanged(Guid templateId)
        {
            this.TemplateChanged?.Invoke(this, templateId);
        }

        /// <summary>
        /// Example: a pending edit of "abc" or a null value gives Guid.Empty, because TryParse
        /// fails on both "abc" and the empty string.
        /// </summary>
        protected Guid GetReferenceId(GridColumnInfo column)
        {
            object value;
            if (FieldModified(column))
            {
                value = GetModifiedValue(column);
            }
            else
            {
                var fieldName = GetFieldName(column);
                value = EntityGetValue(fieldName);
            }
            var s = value != null ? value.ToString() : null;
            if (s == null)
            {
                s = "";
            }
            Guid.TryParse(s, out var result);
            return result;
        }

        protected object GetModifiedValue(GridColumnInfo column)
        {
            var fieldName = GetFieldName(column);
            // Throws KeyNotFoundException unless FieldModified is true for this column.
            return _fieldsModified[fieldName];
        }

        protected void SetModifiedValue(GridColumnInfo column, object value)
        {
            var fieldName = GetFieldName(column);

            if (FieldModified(column))
            {
                _fieldsModified[fieldName] = value;
            }
            else
            {
                _fieldsModified.Add(fieldName, value);
            }

            // Remove the created reference if the value has been modified through the grid
            if (column.IsReferenceSelection && _createdReferences.ContainsKey(fieldName))
            {
                if (_createdReferences[fieldName].Id.ToString() != value?.ToString())
                {
                    _createdReferences.Remove(fieldName);
                }
            }
        }

        /// <summary>
        /// An empty RefersTo still selects Reference here, while GetValue treats such a column as
        /// plain.
        /// </summary>
        protected string GetFieldName(GridColumnInfo column)
        {
            return column.RefersTo == null ? column.BoundColumn : column.Reference;
        }

        private bool IsFromMetaDB(GridColumnInfo column)
        {
            // True only for reference columns whose target table is among the project's meta
            // database tables.
            return column.RefersTo != null && WCProject.CurrentProject.ObjectCreator.MetaDBTables.Contains(column.RefersTo);
        }

        protected string GetCreatedReferenceKey(GridColumnInfo column)
        {
            return _createdReferences[GetFieldName(column)].Key;
        }

        /// <summary>
        /// A deleted model always counts as changed; otherwise any edit or created reference does.
        /// </summary>
        public virtual bool HasChanges(bool ignoreDefaulted = false)
        {
            if (!IsDeleted && !_fieldsModified.Any())
            {
                return _createdReferences.Any();
            }
            return true;
        }

        public virtual bool IsFieldChanged(string fieldName)
        {
            // Matches names case-insensitively, unlike FieldModified.
            return _fieldsModified.Any((KeyValuePair<string, object> t) => t.Key.EqualsCaseLess(fieldName));
        }

        /// <summary>
        /// The owning entity is listed first, then each created reference as a new, non-deleted
        /// object with its own meta database flag.
        /// </summary>
        public virtual EditModelChanges GetChanges()
        {
            EditModelChanges changes = new EditModelChanges();
            if (_entity != null)
            {
                changes.Add(_entity, MetaDB, IsNew, IsDeleted);
                foreach (ObjectReference created in _createdReferences.Values)
                {
                    changes.Add(created.Object, created.IsMetaDBObject, true, false);
                }
            }
            else
            {
                throw new NotImplementedException("GetChanges is not implemented for IWCv2KeyedDataEntity based Edit Models.");
            }
            return changes;
        }

        public virtual Dictionary<string, object> GetMergedModificationsDictionary()
        {
            if (_wcv2Entity == null)
            {
                throw new NotImplementedException("GetMergedModificationsDictionary is not implemented for non IWCv2KeyedDataEntity based Edit Models.");
            }
            Dictionary<string, object> merged = new Dictionary<string, object>();
            // Example: a new entity holding A=1 and B=2 with the edit B=5 gives A=1, B=5; an
            // existing entity gives only B=5.
            if (IsNew)
            {
                foreach (KeyValuePair<string, object> item in _wcv2Entity.GetLegacyEntity().GetAllValues())
                {
                    merged[item.Key] = item.Value;
                }
            }
            foreach (KeyValuePair<string, object> field in GetModifiedFields())
            {
                merged[field.Key] = field.Value;
            }
            return merged;
        }

        public virtual void Merge()
        {
            if (!HasChanges(false))
            {
                return;
            }
            // The edits stay in _fieldsModified after merging.
            foreach (KeyValuePair<string, object> field in _fieldsModified)
            {
                MergeField(field.Key, field.Value);
            }
        }

        protected void MergeField(string key, object value)
        {
            // Both null and DBNull are written as null.
            if (value == null || value is DBNull)
            {
                EntitySetValue(key, null);
            }
            else
            {
                // Converts the value to the property's type when they differ. Example: "7" for an
                // int? property becomes 7, "x" for a Guid? property becomes Guid.Empty, and 3 for
                // a string property becomes "3".
                Type propType = Type.GetProperty(key).PropertyType;
                if (value.GetType() != propType)
                {
                    Type underlyingType = Nullable.GetUnderlyingType(propType);
                    if (propType.IsValueType && underlyingType != null)
                    {
                        if (underlyingType == typeof(Guid))
                        {
                            var s = value != null ? value.ToString() : null;
                            if (s == null)
                            {
                                s = "";
                            }
                            Guid.TryParse(s, out var result);
                            value = result;
                        }
                        else
                        {
                            value = Convert.ChangeType(value, underlyingType);
                        }
                    }
                    else
                    {
                        value = Convert.ChangeType(value, propType);
                    }
                }
                EntitySetValue(key, value);
            }
        }

        protected bool FieldModified(GridColumnInfo column)
        {
            var fieldName = GetFieldName(column);
            return _fieldsModified.ContainsKey(fieldName);
        }

        protected bool FieldModified(string fieldName)
        {
            return _fieldsModified.ContainsKey(fieldName);
        }

        /// <summary>
        /// A created reference counts only when it was keyed by this column's display property, so
        /// columns showing different properties of one reference do not share its key.
        /// </summary>
        public virtual bool ReferenceCreated(GridColumnInfo column)
        {
            if (!_createdReferences.TryGetValue(GetFieldName(column), out var created))
            {
                return false;
            }
            if (created.KeyFieldName != column.RefDisplayPropertyName)
            {
                return false;
            }
            return true;
        }

        public virtual void Delete()
        {
            IsDeleted = true;
        }

        public virtual EditModelBase Clone()
        {
            // The base model does not clone and returns null.
            return null;
        }

        public abstract void Update(object dataObject);

        public abstract void Invalidate();

        /// <summary>
        /// Equality and the hash code both depend only on Id, so two models of the same entity
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is EditModelBase other)
            {
                return Id.Equals(other.Id);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return 2108858624 + Id.GetHashCode();
        }
    }
}
