/*
 * Adds a Guid Id stored under the key "Id"; assigning Guid.Empty removes the entry, and an unset
 * Id reads back as Guid.Empty.
 */
using System;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class KeyedDataModel : DataModelBase, IWCv2KeyedDataEntity
    {
        public Guid Id
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }
    }
}
