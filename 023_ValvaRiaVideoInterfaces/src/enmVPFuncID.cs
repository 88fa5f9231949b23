/*
 * Defines the numeric function IDs of the video player interface as a COM-visible enum with a
 * fixed GUID. Values fall in bands: commands from 0x1 to 0xF, setters from 0x3E8 (1000), getters
 * from 0x7D0 (2000) and test IDs from 0x2711 (10001). The closing block only adds alias names for
 * existing values, so renumbering a member also moves every alias bound to it.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvaRia.VideoInterfaces
{
    [ComVisible(true)]
    [Guid("6098FB13-623F-4ea7-969A-BEE488C2AA95")]
    public enum enmVPFuncID
    {
        /// <summary>
        /// Zero is default(enmVPFuncID), so an unset field of this type reads as NoFunction.
        /// </summary>
        NoFunction = 0,
        Init = 0x1,
        UnInit = 0x2,
        Unlock = 0x3,
        OpenMediaFile = 0x4,
        CloseMediaFile = 0x5,
        OutputWindow = 0x6,
        Run = 0x7,
        Pause = 0x8,
        Stop = 0x9,
        UpdateVideoSize = 0xA,
        UpdateVideoPos = 0xB,
        ShowGraph = 0xC,
        ShowPropertiesDlg = 0xD,
        GrabPicture = 0xE,
        SphericDefaults = 0xF,
      
        /// <summary>
        /// For Brightness through AspectY each getter is this setter plus 1000, e.g. SetLHue 0x3EA
        /// (1002) and GetLHue 0x7D2 (2002); from SetDStreamPos on, the offset no longer holds.
        /// </summary>
        SetLBrightness = 0x3E8,
        SetLSaturation = 0x3E9,
        SetLHue = 0x3EA,
        SetDGamma = 0x3EB,
        SetLContrast = 0x3EC,
        SetLVolume = 0x3ED,
        SetDPlaybackRate = 0x3EE,
        SetDAspectX = 0x3EF,
        SetDAspectY = 0x3F0,
        SetDStreamPos = 0x3F1,
        SetDAspectRatio = 0x3F2,
        SetDYaw = 0x3F3,
        SetDPitch = 0x3F4,
        SetDRoll = 0x3F5,
        SetDFov = 0x3F6,
        SetPtfDragDelta = 0x3F7,
        SetDFovDelta = 0x3F8,
        
        /// <summary>
        /// Default-value and read-only getters are interleaved here, so a getter ID cannot be
        /// computed from its setter past GetDAspectY.
        /// </summary>
        GetLBrightness = 0x7D0,
        GetLSaturation = 0x7D1,
        GetLHue = 0x7D2,
        GetDGamma = 0x7D3,
        GetLContrast = 0x7D4,
        GetLVolume = 0x7D5,
        GetDPlaybackRate = 0x7D6,
        GetDAspectX = 0x7D7,
        GetDAspectY = 0x7D8,
        GetDDefaultAspectX = 0x7D9,
        GetDDefaultAspectY = 0x7DA,
        GetDStreamPos = 0x7DB,
        GetLVideoWidth = 0x7DC,
        GetLVideoHeight = 0x7DD,
        GetDStreamDuration = 0x7DE,
        GetAAudioDecoderName = 0x7DF,
        GetAVideoDecodername = 0x7E0,
        GetAFilename = 0x7E1,
        GetLGraphState = 0x7E2,
        GetBIsInitialized = 0x7E3,
        GetBIsStreamLoaded = 0x7E4,
        GetBmpImageData = 0x7E5,
        GetLBrightnessDefault = 0x7E6,
        GetLSaturationDefault = 0x7E7,
        GetLHueDefault = 0x7E8,
        GetDGammaDefault = 0x7E9,
        GetLContrastDefault = 0x7EA,
        GetDAspectRatio = 0x7EB,
        GetBIs360Spherical = 0x7EC,
        GetBPauseNeedsUpdateVideoSize = 0x7ED,
        
        FTest1 = 0x2711,

        FTest2 = 0x2712,

        // Names used by callers for the same members; same values.
        VP_SIFINIT = Init,
        /// <summary>
        /// Aliases share a value with their target, so Enum.ToString may print either name; compare
        /// values, not names.
        /// </summary>
        vpfInit = Init,
        VP_SIFUNINIT = UnInit,
        QUIT = UnInit,
        vpfExit = UnInit,
        vpfUnlockLicense = Unlock,
        vpfClose = CloseMediaFile,
        VP_PLAY = Run,
        PLAY_VIDEO = Run,
        vpfPlay = Run,
        VP_PAUSE = Pause,
        vpfPause = Pause,
        VP_STOP = Stop,
        STOP_VIDEO = Stop,
        vpfStop = Stop,
        vpfUpdateVideoSize = UpdateVideoSize,
        vpfShowProperties = ShowPropertiesDlg,
        vpfGrabPicture = GrabPicture,
        SET_VIDEO_TIME = SetDStreamPos,
        vpfSetPlayingPeriod = SetDPlaybackRate,
        vpfGetPlayingPeriod = GetDPlaybackRate,
        vpfGetMediaPosition = GetDStreamPos,
        vpfGetMediaLength = GetDStreamDuration,
        vpfGetGraphState = GetLGraphState,
        vpfGetFrame = GetBmpImageData,
        vpfpPauseNeedsUpdateVideoSize = GetBPauseNeedsUpdateVideoSize
    }
}
