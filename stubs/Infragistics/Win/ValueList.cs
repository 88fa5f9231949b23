// Stand-in for Infragistics WinForms: the value lists a grid cell offers to choose from.
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>Values with the texts shown for them.</summary>
	public class ValueList
	{
		public List<ValueListItem> ValueListItems { get; } = new List<ValueListItem>();

		/// <summary>A new list with copies of the items.</summary>
		public ValueList Clone()
		{
			var clone = new ValueList();
			foreach (ValueListItem item in ValueListItems)
			{
				clone.ValueListItems.Add(new ValueListItem(item.DataValue, item.DisplayText));
			}
			return clone;
		}
	}

	public class ValueListItem
	{
		public ValueListItem(object dataValue, string displayText)
		{
			DataValue = dataValue;
			DisplayText = displayText;
		}

		public object DataValue { get; set; }

		public string DisplayText { get; set; }

		public override string ToString() => DisplayText;
	}
}
