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
    VideoElecard = 4
}
