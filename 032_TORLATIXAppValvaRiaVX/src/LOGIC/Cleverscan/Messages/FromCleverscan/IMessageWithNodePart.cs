/*
 * Read-only shape shared by incoming scan messages that carry a node part: its key, context, part
 * type and property values.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal interface IMessageWithNodePart
    {
        Guid PartPk { get; }
        string Context { get; }
        string PartType { get; }
        IReadOnlyList<PartPropertyValue> PropertyValues { get; }
    }
}
