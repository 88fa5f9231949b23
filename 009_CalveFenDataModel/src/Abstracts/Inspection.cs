using System;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class Inspection : KeyedDataModel
    {
        /// <summary>
        /// A non-nullable Guid, so an unset asset reads as Guid.Empty.
        /// </summary>
        public Guid AssetId
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public DateTime? StartDateTime
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? EndDateTime
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// None is 0, the default, so setting None removes the key and reads the same as never set.
        /// </summary>
        public InspectionDirectionType Direction
        {
            get => GetPropertyValue<InspectionDirectionType>();
            set => SetPropertyValue(value);
        }
    }

    /// <summary>
    /// The order matters, because Downstream and Upstream take the values 1 and 2 implicitly.
    /// Inserting a member before them changes those stored numbers.
    /// </summary>
    public enum InspectionDirectionType
    {
        /// <summary>
        /// No specific inspection direction is defined.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Inspection direction starts from the upstream node towards the downstream node.
        /// </summary>
        Downstream,

        /// <summary>
        /// Inspection direction starts from the downstream node towards the upstream node.
        /// </summary>
        Upstream
    }
}
