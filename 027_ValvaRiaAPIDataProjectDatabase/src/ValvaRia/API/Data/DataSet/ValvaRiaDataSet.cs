using System.Collections.Generic;
using ValvaRia.API.Data.DataModel;

namespace ValvaRia.API.Data.DataSet
{
    /// <summary>
    /// The typed rows a query returned, in the order the database gave them.
    /// </summary>
    public class ValvaRiaDataSet<T> : List<T> where T : ValvaRiaDataRow
    {
    }
}
