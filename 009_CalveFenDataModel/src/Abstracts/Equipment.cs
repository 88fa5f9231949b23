/*
 * Abstract keyed equipment model whose Type and Name are stored in the inherited value dictionary
 * under their own property names.
 */
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;

namespace CalveFen.Data.Model.Abstracts
{
    public abstract class Equipment : KeyedDataModel
    {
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

        /// <summary>
        /// Plain auto-property kept outside the dictionary, so GetAllValues and SetAllValues never
        /// include it; GetLegacyEntity returns null until it is assigned.
        /// </summary>
        public EQUIPMENT LegacyEntity { get; set; }

        public override IWCv2DataEntity GetLegacyEntity()
        {
            return LegacyEntity;
        }
    }
}
