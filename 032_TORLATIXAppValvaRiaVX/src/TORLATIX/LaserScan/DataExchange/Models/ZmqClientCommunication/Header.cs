/*
 * Holds the laser scan report header as twelve numbered label and value string pairs, exposed
 * through IHeaderConfig so report code can read it without this type. It carries no logic: each
 * cell is filled and read only by other code.
 */
using TORLATIX.LaserScan.Reporting;

namespace TORLATIX.LaserScan.DataExchange.Models.ZmqClientCommunication
{
    /// <summary>
    /// The twelve label and value cells of the laser scan report header, as sent to the tool.
    /// </summary>
    public class Header : IHeaderConfig
    {
        /// <summary>
        /// Cells run Cell01 to Cell12, each a Label and a Value; every property is a plain settable
        /// string with no default, so a cell left unset stays null rather than empty.
        /// </summary>
        public string Cell01Label { get; set; }
        public string Cell01Value { get; set; }
        public string Cell02Label { get; set; }
        public string Cell02Value { get; set; }
        public string Cell03Label { get; set; }
        public string Cell03Value { get; set; }
        public string Cell04Label { get; set; }
        public string Cell04Value { get; set; }
        public string Cell05Label { get; set; }
        public string Cell05Value { get; set; }
        public string Cell06Label { get; set; }
        public string Cell06Value { get; set; }
        public string Cell07Label { get; set; }
        public string Cell07Value { get; set; }
        public string Cell08Label { get; set; }
        public string Cell08Value { get; set; }
        public string Cell09Label { get; set; }
        public string Cell09Value { get; set; }
        public string Cell10Label { get; set; }
        public string Cell10Value { get; set; }
        public string Cell11Label { get; set; }
        public string Cell11Value { get; set; }
        public string Cell12Label { get; set; }
        public string Cell12Value { get; set; }
    }
}
