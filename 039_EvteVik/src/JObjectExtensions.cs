using Newtonsoft.Json.Linq;

namespace EvteVik
{
    public static class JObjectExtensions
    {
        /// <summary>
        /// True when the record holds a value for the field: a missing key, a null token and an
        /// empty or blank text all count as absent.
        /// </summary>
        public static bool Has(this JObject record, string field)
        {
            var token = record[field];
            if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                return false;
            }
            return token.Type != JTokenType.String || !string.IsNullOrWhiteSpace(token.Value<string>());
        }
    }
}
