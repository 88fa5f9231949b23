namespace ValvaRia.VideoInterfaces
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and DispIds are the COM identity; changing them breaks COM clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("163485EB-C85D-40ab-BE50-986AAE2BD17E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IclsVideoPlayback
    {
        [DispId(1)]
        enmRetCodes ExecuteFunction(enmVPFuncID funcID);

        [DispId(2)]
        enmRetCodes ExecuteFunction(enmVPFuncID funcID, string parameters);

        [DispId(3)]
        object GetValue(enmVPFuncID funcID);

        [DispId(4)]
        void SetValue(enmVPFuncID funcID, object o);

        [DispId(5)]
        void PresetElecardPath(string pathToElecard);

        /// <summary>
        /// This property has no DispId, so COM assigns its dispatch id.
        /// </summary>
        enmVPPlayerType CurrentPlayerType { get; }

        /// <summary>
        /// With none, the implementation chooses the player type itself.
        /// </summary>
        [DispId(6)]
        enmRetCodes OpenMediaFile(string filePath, enmVPPlayerType filePlayerType = enmVPPlayerType.none);
        enmVPPlayerType ApplicationPlayerType { get; set; }
    }

    // error codes

    [ComVisible(true)]
    [Guid("AAEA5368-7A4E-41ba-B392-E81C4A9E73BA")]
    public enum enmRetCodes
    {
        /// <summary>
        /// Values are fixed and exposed to COM, so new codes belong at the end.
        /// </summary>
        NoError = 0,        // no error
        ErrUnspecified = 1,        // Some error occurred
        ErrException = 2,        // unconditioned exception catched
        ErrInvalidParameter = 3,        // invalid parameter
        ErrInit = 4,        // device can't be initialized
        ErrElecardErr = 5,        // error in ELECARD
        ErrNotInitialized = 6,        // device not initialized
        ErrBuildGraph = 7,        // can't build filtergraph
        ErrUnknownFunction = 8,        // unknown function id 
        ErrFunctionNotAllowed = 9,        // function not allowed in device state 
        ErrFunctionNotSupported = 10,        // firmware ot collectux version don't support this function
        ErrFileNotFound = 11,        // filename is not found
        ErrDeviceNotFound = 12,        // requested device not found
        ErrVideoDeviceNotFound = 13,
        ErrAudioDeviceNotFound = 14,
        ErrLicense = 15,        // license error
        ErrSDKVersion = 16,        // SDK version error
        ErrFirmwareVersion = 17,        // device is storaged with the wrong firmware version

        // Names used by callers for the same members; same values.
        OK = NoError,
        RET_OK = NoError,
        SAA_OK = NoError,
        vprcOk = NoError,
        RET_UNKNOWN_FAILURE = ErrUnspecified,
        E_GENERAL = ErrUnspecified,
        E_GRAB_PIC = ErrUnspecified,
        RET_INVALID_PARAM = ErrInvalidParameter,
        RET_NULL_VALUE = ErrNotInitialized,
        RET_INVALID_OPERATION = ErrUnknownFunction,
        E_INVALID_MODE = ErrFunctionNotAllowed,
        vprcFileNotFound = ErrFileNotFound,
        vprcCodecNotSupported = ErrBuildGraph
    }
}
