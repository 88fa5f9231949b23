using System;

/// <summary>
/// Flags that can be combined, so one setting can enable several licenses.
/// </summary>
[Flags()]
public enum enmVideoLicenses
{
    None = 0,
    VideoIC3 = 1,
    VideoMPEG124 = 2,
    VideoElecard = 4,

    // Video modules licensed apart from the above, one bit each.
    vlVideoVGA = 8,
    vlVideoPanoramic = 16,
    vlVideoSector = 32,

    // Name used by callers for the same member; same value.
    vlNone = None
}
