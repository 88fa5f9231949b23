/*
 * Declares twelve numbered cells, 01 to 12, each as a readable and writable label string and value
 * string, twenty-four properties in all. HeaderAdapter stores each property under a Printing key
 * with the property's name and turns a null into an empty string.
 */
namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// Twelve label and value cells of the report header, filled from the inspection.
    /// </summary>
    public interface IHeaderConfig
    {
        /// <summary>
        /// A Label pairs with the Value of the same number; only the number ties them together.
        /// </summary>
        string Cell01Label { get; set; }
        string Cell01Value { get; set; }
        string Cell02Label { get; set; }
        string Cell02Value { get; set; }
        string Cell03Label { get; set; }
        string Cell03Value { get; set; }
        string Cell04Label { get; set; }
        string Cell04Value { get; set; }
        string Cell05Label { get; set; }
        string Cell05Value { get; set; }
        string Cell06Label { get; set; }
        string Cell06Value { get; set; }
        string Cell07Label { get; set; }
        string Cell07Value { get; set; }
        string Cell08Label { get; set; }
        string Cell08Value { get; set; }
        string Cell09Label { get; set; }
        string Cell09Value { get; set; }
        string Cell10Label { get; set; }
        string Cell10Value { get; set; }
        string Cell11Label { get; set; }
        string Cell11Value { get; set; }
        string Cell12Label { get; set; }
        string Cell12Value { get; set; }
    }
}
