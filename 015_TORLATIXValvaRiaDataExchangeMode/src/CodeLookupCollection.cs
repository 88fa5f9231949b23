/*
 * Groups code table rows by table name, with a lookup that returns an empty list when the name is
 * null or unknown.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    public class CodeLookupCollection : Dictionary<string, List<CodeLookup>>
    {
        public List<CodeLookup> GetList(string name)
        {
            // The name is upper-cased before lookup, so only upper-case keys are found: "area"
            // finds the key "AREA", but a key stored as "Area" is missed.
            if (name != null && HasList(name.ToUpper()))
            {
                return this[name.ToUpper()];
            }
            else
            {
                // This fresh list is not stored, so adding to it leaves the collection unchanged.
                return new List<CodeLookup>();
            }
        }

        public bool HasList(string name)
        {
            return ContainsKey(name);
        }
    }
}
