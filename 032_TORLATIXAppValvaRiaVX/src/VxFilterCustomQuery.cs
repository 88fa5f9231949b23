/*
 * Holds a named query for one sewer item type, with its condition and join texts.
 */
using System;
using System.Linq;

public class VxFilterCustomQuery
{
    public string Name { get; set; }

    public IQueryable Query { get; set; }

    public string ConditionsString { get; set; }

    public string JoinsString { get; set; }

    public TORLATIX.Core.SewerItemType Type { get; set; }
}
