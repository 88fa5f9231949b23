using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.VX
{
    /// <summary>
    /// What the wizard needs to know of the project's node template: units of its columns, and the
    /// value lists of the node type (OBJ_Type) and connection type columns.
    /// </summary>
    public class TemplateProvider : ITemplateProvider
    {
        private static readonly Dictionary<TemplateUnits, (string Symbol, double Meters)> Units = new Dictionary<TemplateUnits, (string, double)>
        {
            [TemplateUnits.MILLI_METERS] = ("mm", 0.001),
            [TemplateUnits.CENTI_METERS] = ("cm", 0.01),
            [TemplateUnits.DECI_METERS] = ("dm", 0.1),
            [TemplateUnits.METERS] = ("m", 1),
            [TemplateUnits.KILO_METERS] = ("km", 1000),
            [TemplateUnits.INCH] = ("in", 0.0254),
            [TemplateUnits.FEET] = ("ft", 0.3048),
            [TemplateUnits.YARD] = ("yd", 0.9144),
            [TemplateUnits.MILE] = ("mi", 1609.344),
        };

        private readonly Func<WCTemplate> template;

        /// <summary>template is asked on every call, so a newly loaded node template is used at once.</summary>
        public TemplateProvider(Func<WCTemplate> template)
        {
            this.template = template;
        }

        private WCTemplate Template => template?.Invoke();

        /// <summary>Meters for a metric template, feet for an imperial one.</summary>
        private TemplateUnits BaseUnit =>
            Template?.SupportedIdentifiers.Any(i => i.SystemOfUnits == TemplateSystemOfUnits.Imperial) == true ? TemplateUnits.FEET : TemplateUnits.METERS;

        private TemplateColumn Column(string fieldName) =>
            Template?.Views.SelectMany(v => v.Columns).FirstOrDefault(c => c.BoundProperty?.PropertyName == fieldName);

        /// <summary>The column's own unit; DEFAULT and UNDEFINED mean the template's unit.</summary>
        private TemplateUnits ColumnUnit(string fieldName)
        {
            TemplateUnits unit = Column(fieldName)?.Unit ?? TemplateUnits.UNDEFINED;
            return Units.ContainsKey(unit) ? unit : BaseUnit;
        }

        public string GetTemplateUnit() => Units[BaseUnit].Symbol;

        public string GetColumnUnit(string fieldName) => Units[ColumnUnit(fieldName)].Symbol;

        public double ConvertToTemplateUnit(double val, string field) => val * Units[ColumnUnit(field)].Meters / Units[BaseUnit].Meters;

        public double ConvertToColumnUnit(double val, string field) => val * Units[BaseUnit].Meters / Units[ColumnUnit(field)].Meters;

        public string NodeObjTypeFieldLabel => "OBJ_Type";

        public string NodeConnectionTypeFieldLabel => ConnectionTypeField.ToString();

        public string[] NodeObjTypeAvailableOptions() => ValueListKeys("OBJ_Type");

        public string[] NodeConnectionTypeAvailableOptions() => ValueListKeys(ConnectionTypeField.ToString());

        public string GetNodeObjTypeValueForUserValue(string userValue) => TargetValue("OBJ_Type", userValue);

        public string GetNodeConnectionTypeValueForUserValue(string userValue) => TargetValue(ConnectionTypeField.ToString(), userValue);

        /// <summary>OBJ_ConnectionType when the template shows that column, else OBJ_NodeType.</summary>
        public ConnectionTypeField ConnectionTypeField =>
            Column(nameof(ConnectionTypeField.OBJ_ConnectionType)) != null ? ConnectionTypeField.OBJ_ConnectionType : ConnectionTypeField.OBJ_NodeType;

        private string[] ValueListKeys(string fieldName)
        {
            string listName = Column(fieldName)?.ValueListName;
            return Template?.ValueLists.FirstOrDefault(l => l.Name == listName)?.Items.Select(i => i.Key).ToArray() ?? new string[0];
        }

        /// <summary>The stored value of a value the user picked; a value not in the list is stored as given.</summary>
        private string TargetValue(string fieldName, string userValue)
        {
            string listName = Column(fieldName)?.ValueListName;
            return (listName == null ? null : Template?.GetTargetListValue(listName, userValue)) ?? userValue;
        }
    }
}
