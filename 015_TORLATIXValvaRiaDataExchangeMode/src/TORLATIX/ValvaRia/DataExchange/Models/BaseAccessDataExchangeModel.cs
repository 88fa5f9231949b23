/*
 * Declares the empty base class that the tagged models derive from, and the DataExchangeName
 * attribute whose fixed name string tags those classes and properties.
 */
using TORLATIX.ValvaRia.DataExchange.Models.Hansen;
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.DataExchange.Models
{
    public class BaseAccessDataExchangeModel
    {
        public BaseAccessDataExchangeModel()
        {
        }
    }

    /// <summary>
    /// AllowMultiple is left false, so each class or property carries at most one name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class DataExchangeName : Attribute
    {
        readonly string m_name;

        public string Name
        {
            get { return m_name; }
        }

        public DataExchangeName(string name)
        {
            this.m_name = name;
        }
    }
}
