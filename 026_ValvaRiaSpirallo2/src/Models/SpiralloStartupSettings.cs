/*
 * Groups the application, contractor and printing settings with an optional VX connection port,
 * and any of these may be null.
 */
namespace ValvaRia.Spirallo2.Models;

public class SpiralloStartupSettings
{
    public SpiralloApplicationSettings? SpiralloApplication { get; set; }

    public SpiralloContractorSettings? Contractor { get; set; }

    public SpiralloPrintingSettings? Printing { get; set; }

    public int? VxConnectionPort { get; set; }
}
