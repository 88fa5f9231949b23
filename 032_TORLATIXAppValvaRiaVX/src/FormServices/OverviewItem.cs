/*
 * Holds one overview row: a method label, an amount, and a list of position Guids that
 * Browsable(false) hides from bound grids.
 */
namespace TORLATIX.App.ValvaRia.VX.FormServices;

using System;
using System.Collections.Generic;
using System.ComponentModel;

internal class OverviewItem
{
    public string Method { get; set; }

    public int Amount { get; set; }

    [Browsable(false)] public List<Guid> Positions { get; set; }
}
