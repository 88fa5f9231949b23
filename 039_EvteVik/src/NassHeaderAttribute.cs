using System;

namespace EvteVik
{
    /// <summary>
    /// Names the column header a record member has in the exchange tables.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NassHeaderAttribute : Attribute
    {
        public NassHeaderAttribute(string header)
        {
            Header = header;
        }

        public string Header { get; }
    }
}
