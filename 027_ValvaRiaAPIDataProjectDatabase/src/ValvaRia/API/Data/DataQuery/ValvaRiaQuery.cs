namespace ValvaRia.API.Data.DataQuery
{
    /// <summary>
    /// A read query sent to a data provider.
    /// </summary>
    public class ValvaRiaQuery
    {
        public ValvaRiaQuery(string commandText)
        {
            CommandText = commandText;
        }

        public string CommandText { get; private set; }
    }
}
