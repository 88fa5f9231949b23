/*
 * Abstract keyed operator model with a dictionary-backed Name and a separate OPERATOR reference
 * that GetLegacyEntity returns, which is null until assigned.
 */
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class Operator : KeyedDataModel
    {
        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        
        public OPERATOR LegacyEntity { get; set; }

        public override IWCv2DataEntity GetLegacyEntity()
        {
            return LegacyEntity;
        }
    }
}
