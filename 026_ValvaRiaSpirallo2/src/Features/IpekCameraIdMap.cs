using System.Collections.Generic;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Maps an Ipek camera ID to its camera model name.
/// </summary>
public static class IpekCameraIdMap
{
    private static readonly Dictionary<string, string> CAMERA_MODELS = new()
    {
        ["50332795"] = "Ipek RCX90 new",
        ["50332826"] = "Ipek RCX90X HD",
        ["50332823"] = "Ipek RCX100 HD Serie V",
        ["50398359"] = "Ipek RCX100 HD Serie H",
    };
    /// <summary>
    /// Lookups are exact and case-sensitive; an unknown ID returns false with cameraModel null.
    /// </summary>
    public static bool TryGetModel(string cameraId, out string cameraModel) =>
        CAMERA_MODELS.TryGetValue(cameraId, out cameraModel!);
}
