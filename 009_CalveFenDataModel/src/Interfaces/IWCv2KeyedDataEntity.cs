using System;

namespace CalveFen.Data.Model.Interfaces
{
    /// <summary>
    /// Models a keyed data entity.
    /// </summary>
    public interface IWCv2KeyedDataEntity : IWCv2DataEntity
    {
        /// <summary>
        /// Implemented over the value store, so Guid.Empty means unset.
        /// </summary>
        Guid Id { get; set; }
    }
}
