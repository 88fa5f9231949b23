/*
 * Holds a single current-date value; its time zone and DateTimeKind are whatever the sender sets.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseStatusModel
    {
        public DateTime CurrentDate { get; set; }
    }
}
