/*
 * Abstract, unkeyed setting with a string Key and a string Value in the value dictionary;
 * assigning null to either one removes its entry.
 */
namespace CalveFen.Data.Model.Abstracts
{
    public abstract class Settings : DataModelBase
    {
        public string Key
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string Value
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
    }
}
