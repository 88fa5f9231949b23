/*
 * Abstract keyed participant model that keeps Type and Name in the inherited value dictionary, and
 * keeps a PARTICIPANT reference outside it for GetLegacyEntity.
 */
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class Participant : KeyedDataModel
    {
        /// <summary>
        /// An override that calls GetPropertyValue without a name still passes "Type" as the key,
        /// so it reads the same entry.
        /// </summary>
        public virtual string Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public PARTICIPANT LegacyEntity { get; set; }

        public override IWCv2DataEntity GetLegacyEntity()
        {
            return LegacyEntity;
        }
    }
}
