namespace ValvaRia.Spirallo2.Features;

/// <summary>Laser calibration values read from a VIF header.</summary>
public sealed record LaserCalibration(double Slope, double Intercept);
