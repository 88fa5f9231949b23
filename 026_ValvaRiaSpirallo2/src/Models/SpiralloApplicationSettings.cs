/*
 * Plain settable holder for the project and pipe keys, project path, unit (default m), MhStartName
 * and MhEndName, flow direction (default true), a VX version string and an optional expected inner
 * diameter in millimetres.
 */
namespace ValvaRia.Spirallo2.Models;

public class SpiralloApplicationSettings
{
    public Guid ProjectPrimaryKey { get; set; }

    public Guid PipePrimaryKey { get; set; }

    public string ProjectPath { get; set; } = string.Empty;

    public string Unit { get; set; } = "m";

    public string MhStartName { get; set; } = string.Empty;
    
    public string MhEndName { get; set; } = string.Empty;

    public bool InspInFlowDirection { get; set; } = true;

    public string VXVersion { get; set; } = string.Empty;
    
    public int? ExpectedInnerDiameterMM { get; set; }
}
