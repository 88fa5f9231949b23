using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.Core_WIN.UI.Infrastructure
{
    /// <summary>
    /// The editor of a reference cell: it offers the keys of the objects the cell may refer to,
    /// read again through OnAutoCompleteSourceUpdate each time the suggestions are asked for.
    /// </summary>
    public class AutoCompleteEditor : Component
    {
        /// <summary>Gives the keys to suggest; null: nothing is suggested.</summary>
        public Func<IEnumerable<string>> OnAutoCompleteSourceUpdate { get; set; }

        /// <summary>The suggested keys that start with the typed text (any case).</summary>
        public List<string> GetSuggestions(string typed)
        {
            IEnumerable<string> source = OnAutoCompleteSourceUpdate?.Invoke() ?? Enumerable.Empty<string>();
            return source.Where(key => key != null && key.StartsWith(typed ?? string.Empty, StringComparison.OrdinalIgnoreCase)).ToList();
        }
    }
}
