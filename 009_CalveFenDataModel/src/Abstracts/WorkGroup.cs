/*
 * Abstract keyed work-group model with a dictionary-backed Name and a separate WORKGROUP reference
 * that GetLegacyEntity returns, which is null until assigned.
 */
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class WorkGroup : KeyedDataModel
    {
        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        
        public WORKGROUP LegacyEntity { get; set; }

        public override IWCv2DataEntity GetLegacyEntity()
        {
            return LegacyEntity;
        }
    }
}
