using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Standards.ObsParams
{
    /// <summary>
    /// A value of an observation code: the catalog column it fills (e.g. "COL_ID_CLK1",
    /// "COL_ID_QUANT1", "COL_ID_CD"), its caption, its kind and, for a list, its choices.
    /// </summary>
    public partial class ObsParam
    {
        public string ColumnId { get; set; }

        public string Text { get; set; }

        public ObsParamType Type { get; set; }

        /// <summary>An observation of the code is not saved without this value.</summary>
        public bool Mandatory { get; set; }

        public List<ObsParamListItem> Items { get; } = new List<ObsParamListItem>();
    }

    public enum ObsParamType
    {
        Text,
        Decimal,
        Integer,
        Bool,
        List,
    }
}
