/*
 * Abstract keyed asset model with a Name and two optional node ids, all stored in the inherited
 * value dictionary.
 */
using System;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class PipelineAsset : KeyedDataModel
    {
        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Assigning null removes the entry, but Guid.Empty is stored, because default(Guid?) is
        /// null and not Guid.Empty.
        /// </summary>
        public Guid? USNodeId
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public Guid? DSNodeId
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }
    }
}
