/*
 * Pairs a name with a runtime Type. Both are settable and may be null.
 */
using System;

namespace CalveFen.Data.Model
{
	public class LegacyEntityDataInfo
	{
		public string Name { get; set; }
		public Type DataType { get; set; }
	}
}
