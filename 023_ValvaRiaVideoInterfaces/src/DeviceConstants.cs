/*
 * Defines the shared ids that pass between the application and a device: measuring units, OSD
 * object ids, value ids, function ids, event kinds with the SomethingHappenedEvent callback,
 * return codes and one error constant. Each enum groups its numbers in blocks with gaps between
 * them, for example OSD text objects at 1–56 and graphic objects at 500–512. Several enums end
 * with second names that share an existing member's number, so two names can stand for one value.
 * The same member name can carry different numbers in different enums, so casting an id from one
 * enum to another by its number lands on a different member.
 */
namespace ValvaRia.VideoInterfaces
{
    /// <summary>
    /// Units are grouped by kind in number blocks: length at 1–6, special units at 20–21,
    /// temperature, pressure, current, voltage and time from 30 to 39, speed at 200–201, and the
    /// 10000 block for units the code cannot name.
    /// </summary>
    public enum MeasuringUnits
    {
        none = 0,

        // units of length
        meter = 1,
        centimeter = 2,
        millimeter = 3,
        feet = 4,
        inch = 5,
        feet_inch = 6,       // 'feet-inch' is an odd special case used for tdm-ic2d distances 


        // special units
        percent = 20,
        degree = 21,

        // units of temperature

        degreeCelsius = 30,
        degreeFahrenheit = 31,

        // units of pressure

        bar = 32,
        millibar = 33,
        psi = 34,

        // units of current

        ampere = 35,
        milliAmpere = 36,

        // units of voltage

        volt = 37,
        milliVolt = 38,

        // units of time

        clock = 39,

        // units of speed 

        meterperminute = 200,
        feetperminute = 201,

        /// <summary>
        /// unknown, notSupported and QU_User are all 10000 and above, while every real unit is 201
        /// or below.
        /// </summary>
        unknown = 10000,
        notSupported = 10001,

        // Name used by callers for a unit the user's mapping defines, unknown to the device.
        QU_User = unknown

    }

    /// <summary>
    /// Text and value objects take 1–56, graphic objects 500–509, mouse-movable graphics 510–512,
    /// and the all-objects selection 1000.
    /// </summary>
    public enum OSDObjects
    {
        none = 0,

        Screen = 1,

        DistMain = 2,
        DistSat = 3,
        Dist3 = 4,              // reserved for tdm-3'rd-measurement, not operational
        DistTotalMain = 5,

        DistCurrent = 6,

        InclinationL = 7,
        InclinationT = 8,
        Temperature = 9,
        Pressure = 10,
        PanAngle = 11,
        PanAngleAsClock = 12,
        TiltAngle = 13,
        ViewDirection = 14,
        ViewDirectionAsClock = 15,

        Analog1 = 16,
        Analog2 = 17,
        Analog3 = 18,
        Analog4 = 19,

        Speed = 20,
        SpeedBar = 21,

        Date = 22,
        Time = 23,

        VideoCounter = 24,
        PhotoCounter = 25,
        EventCounter1 = 26,
        EventCounter2 = 27,
        StatusLine1 = 28,
        StatusLine2 = 29,
        StatusLine3 = 30,
        StatusLine4 = 31,
        Field1 = 32,
        Field2 = 33,
        Field3 = 34,
        Field4 = 35,
        Field5 = 36,
        Field6 = 37,
        Field7 = 38,
        Field8 = 39,
        Field9 = 40,
        Field10 = 41,
        Field11 = 42,
        Field12 = 43,
        Field13 = 44,
        Field14 = 45,
        Field15 = 46,
        Logo = 47,

        JointCounter = 48,

        Cursor = 49,

        TemperatureCrawler = 50,

        TemperatureCamera = 51,

        PressureCrawler = 52,

        RotationAngle = 53,

        HeaderLine = 54,

        InclinationLOffset = 55,

        InclinationLWithOffset = 56,


        /// <summary>
        /// Graphic objects start at 500, which leaves 57–499 free for more text objects without a
        /// collision.
        /// </summary>
        GraViewDirection = 500,
        GraObservationArrow = 501,
        GraMeasurementCross = 502,
        GraLogo = 503,
        /// <summary>
        /// The further observation arrows follow GraLogo, so arrow n for n of 2 or more is 502 + n:
        /// arrow 2 is 504 and arrow 6 is 508, while the first arrow is 501.
        /// </summary>
        GraObservationArrow2 = 504,
        GraObservationArrow3 = 505,
        GraObservationArrow4 = 506,
        GraObservationArrow5 = 507,
        GraObservationArrow6 = 508,
        GraSpeedGauge = 509,

        // Graphic objects the mouse can move that have no member above.
        OSD_NETWORK = 510,
        OSD_ELEVATION_VIDEO = 511,
        OSD_ELEVATION_IMAGE = 512,

        /// <summary>
        /// The selection of all objects at once, outside both object ranges.
        /// </summary>
        OSD_ALL_OBJECTS = 1000,

        // Names used by callers for the same members; same values.
        OSD_NOTHING = none,
        /// <summary>
        /// None differs from none only by case; both are 0, so a case-insensitive Enum.Parse of
        /// "none" yields 0 whichever name it matches.
        /// </summary>
        None = none,
        OSD_CURSOR = Cursor,
        Arrow = GraObservationArrow,
        FieldOfView = GraViewDirection,
        Crosshair = GraMeasurementCross
    }

    // internal used values

    public enum Values
    {
        none = 0,

        /// <summary>
        /// Value ids share many names with OSDObjects but not their numbers: DistMain is 1 here and
        /// 2 there, so casting OSDObjects.DistMain to Values gives DistSat.
        /// </summary>
        DistMain = 1,
        DistSat = 2,
        Dist3 = 3,                  // reserved for tdm-3'rd-measurement, not operational
        DistTotalMain = 4,

        DistCurrent = 5,

        InclinationL = 6,
        InclinationT = 7,

        InclinationL_DEV = 8,
        InclinationT_DEV = 9,

        InclinationL_DEG = 10,
        InclinationT_DEG = 11,

        PanPosition = 12,
        PanPositionAsClock = 13,
        TiltPosition = 14,

        ViewDirection = 15,
        ViewDirectionAsClock = 16,
        Temperature = 17,
        Pressure = 18,

        DistMainSpeed = 19,
        DistSatSpeed = 20,

        DistCurrentMeter = 21,
        DistCurrentFeet = 22,

        RotatePosition = 23,


        D3DXPos = 24,           // 3D-MK3 x-Position
        D3DYPos = 25,           // 3D-MK3 y-Position
        D3DZPos = 26,           // 3D-MK3 z-Position
        D3DDistance = 27,       // 3D-MK3 distance
        D3DDirectionXY = 28,    // 3D-MK3 directon of points in x-y-plane
        D3DDirectionZ = 29,     // 3D-MK3 directon of points in z-axis
        D3DSensorOrientationXY = 30,    // 3D-MK3 sensor orientation in x-y-plane
        D3DSensorOrientationZ = 31,     // 3D-MK3 sensor orientation in z-axis


        /// <summary>
        /// The numbers jump from 31 to 50 here; the next blocks are camera at 100–102, GPS at
        /// 150–160, Int-prefixed values at 200–212 and 300–306, analog inputs at 380–383, and
        /// status and ToF values from 1000.
        /// </summary>
        LiftPosition = 50,
        WatchdogStatus = 51,            // watchdog status
        RadialScanStatus = 52,          // radial scan state
        Current = 53,
        undef1 = 54,
        BatteryCapacity = 55,
        IncLParameterA = 56,
        IncLParameterB = 57,
        CameraConst1 = 58,
        CameraConst2 = 59,
        CameraConst3 = 60,
        Voltage = 61,
        Voltage2 = 62,
        OperatingTime = 63,

        LaserCalibrationSlope = 64,
        LaserCalibrationIntercept = 65,

        CameraZoom = 100,
        CameraFocus = 101,
        CameraLight = 102,

        /// <summary>
        /// GPSGroup (150) heads the block, and the GPS readings follow at 151–160.
        /// </summary>
        GPSGroup = 150,
        GPS_SatFix = 151,
        GPS_Quality = 152,
        GPS_SatsInView = 153,
        GPS_Longitude = 154,
        GPS_Latitude = 155,
        GPS_Altitude = 156,
        GPS_Time = 157,
        GPS_Speed = 158,
        GPS_Direction = 159,
        GPS_HorizontalDilution = 160,

        IntDate = 200,
        IntTime = 201,

        IntVCRCounter = 202,
        IntPhotoCounter = 203,

        IntAppString = 204,

        IntJointCounter = 205,

        IntNoValue = 206,

        IntDistMainSpeed = 207,
        IntDistSatSpeed = 208,
        IntDistCurrentSpeed = 209,

        IntInclinationLOffset = 210,

        IntInclinationLWithOffset = 211,
        IntInclinationLWithOffset_DEG = 212,

        IntTelsPerSecOut = 300,
        IntBytesPerSecOut = 301,
        IntTelsPerSecIn = 302,
        IntBytesPerSecIn = 303,
        IntSumBytesOut = 304,
        IntSumBytesIn = 305,
        IntTelegramsInQueue = 306,

        /// <summary>
        /// Analog inputs are 380–383 here, while the OSD objects Analog1–Analog4 are 16–19.
        /// </summary>
        Analog1 = 380,
        Analog2 = 381,
        Analog3 = 382,
        Analog4 = 383,

        // General values

        StBattery = 1000,
        StEexCapable = 1001,
        StUpRightPicture = 1002,
        StTrackingTransmitter = 1003,
        StLaser = 1004,
        StAutofocus = 1005,
        StUpDownMode = 1006,

        // TOF custom specials

        ToFNumberOfDataPoints = 1007,
        ToFDataPoints = 1008,

        /// <summary>
        /// zzzLastValue (1009) is one above the highest other member, ToFDataPoints at 1008.
        /// </summary>
        zzzLastValue = 1009,

        // Names used by callers for the same members; same values.
        ValueOSD = DistCurrent,
        /// <summary>
        /// ValueOSD and Values_DISTANCE both equal DistCurrent (5), and Values_ANGLE equals
        /// InclinationL (6), so a switch over Values can hold a case for only one name of each set.
        /// </summary>
        Values_DISTANCE = DistCurrent,
        Values_ANGLE = InclinationL,
        VAL_JOINT_COUNT = IntJointCounter,
        ccLaserSlope = LaserCalibrationSlope,
        ccLaserIntercept = LaserCalibrationIntercept

    } // Enum Values


    /// <summary>
    /// The members after none are numbered implicitly: InitExecuted is 1, DeviceStarted 2,
    /// ShutdownExecuted 3 and AvailableCodecsChanged 4.
    /// </summary>
    public enum EventTypes
    {
        none = 0,

        InitExecuted,
        DeviceStarted,
        ShutdownExecuted,

        AvailableCodecsChanged,

        // Names used by callers for the same members; same values. They stay last so the counted
        // members above keep their numbers.
        INITIALIZATION_COMPLETE = InitExecuted,
        DEVICE_STARTED = DeviceStarted,
        UNLOAD = ShutdownExecuted,
    }

    /// <summary>
    /// Signature of the IclsVCR.SomethingHappened event: the event kind plus one int value carried
    /// with it.
    /// </summary>
    public delegate void SomethingHappenedEvent(EventTypes evt, int value);

    // return codes

    public enum ReturnCodes
    {
        /// <summary>
        /// Codes after NoError are numbered implicitly, from 1 (FunctionNotSupported) through 19
        /// (NotInitialized), and inserting a code in the middle shifts every later number. These
        /// codes differ from enmRetCodes: FunctionNotSupported is 1 here, while
        /// ErrFunctionNotSupported is 10 there.
        /// </summary>
        NoError = 0,
        FunctionNotSupported,
        MethodNotImplemented,
        ObjectReferenceNotSet,
        InvalidPort,
        ModuleNotFound,
        ObjectNotSupported,
        ExceptionThrown,
        Unspecified,
        UnspecifiedDetailLogged,
        FeatureNotSupported,
        FunctionNotExecutable,
        NotConnected,
        Timeout,
        CantReadDeviceID,
        OperationCancelled,
        OperationFailed,
        CommandNotSupported,
        InvalidDevice,
        NotInitialized,

        // Names used by callers for the same codes; same values. They stay last so the counted
        // codes above keep their numbers.
        OK = NoError,
        Success = NoError,
        RETCODE_SUCCESS = NoError,
        /// <summary>
        /// RETCODE_ERROR is Unspecified (8), and RETCODE_WRONG_PARAMS is ObjectReferenceNotSet (3).
        /// </summary>
        RETCODE_ERROR = Unspecified,
        RETCODE_NOT_SUPPORTED = FunctionNotSupported,
        RETCODE_WRONG_PARAMS = ObjectReferenceNotSet,
        RESPONSE_NOK = OperationFailed,
    }


    public static class DeviceConstants
    {
        /// <summary>
        /// -999999 is exactly representable as a double, so a returned value can be tested against
        /// it with ==.
        /// </summary>
        public const double ERR_RETVALUE = -999999;
    }



    /// <summary>
    /// Function ids fall in blocks: OSD at 1–40, object control at 200–225, settings and device
    /// commands from 300, crawler at 400–413, camera at 700–763, FT-prefixed ids at 1000–1026, test
    /// at 2000, GraObj and Spirallo at 2001–2011, and further tests at 5000–5004.
    /// </summary>
    public enum Functions
    {
        none = 0,

        OSDGroup = 1,
        OSDClearScreen = 2,
        OSDWriteTextXY = 3,
        OSDDeleteTextXY = 4,
        OSDWriteTextYTime = 5,
        OSDWriteCharset = 6,
        OSDSetTextForeColor = 7,
        OSDSetTextBackColor = 8,
        OSDSetObjectForeColor = 9,
        OSDSetObjectBackColor = 10,
        OSDSetManObjectForeColor = 11,
        OSDSetManObjectBackColor = 12,
        OSDToggleTextForeColor = 13,
        OSDToggleTextBackColor = 14,
        OSDToggleObjectForeColor = 15,
        OSDToggleObjectBackColor = 16,
        OSDToggleManObjectForeColor = 17,
        OSDToggleManObjectBackColor = 18,
        OSDSetStatusForeColor = 19,
        OSDSetStatusBackColor = 20,
        OSDShowIDText = 21,
        OSDInit = 22,
        OSDToggleStatusForeColor = 23,
        OSDToggleStatusBackColor = 24,
        OSDWriteStatusLine = 25,
        OSDWriteMask = 26,
        OSDWriteNativeCharset = 27,
        OSDWriteCharset1 = 28,
        OSDWriteCharset2 = 29,
        OSDSetTextBackIntensity = 30,
        OSDSetObjectBackIntensity = 31,
        OSDSetManObjectBackIntensity = 32,
        OSDKeyboardControl = 33,
        OSDCrosshair = 34,
        OSDToggleTextAllBW = 35,
        OSDToggleTextAllBgOnOff = 36,
        OSDToggleTextBW = 37,
        OSDToggleTextBgOnOff = 38,
        OSDSetAllDefaultColors = 39,
        // Selects the OSD object that the mouse moves (parameter: OSDObjects value).
        fctOSD_MouseObject = 40,


        ObjectGroup = 200,
        ObjectOnOff = 201,
        ObjectToggle = 202,
        ObjectSetPos = 203,
        ObjectFormat = 204,
        ObjectToggleContent = 205,
        ObjectCaption = 206,
        ObjectCaptionOnOff = 207,
        ObjectDigitCount = 208,
        ObjectUpdateAll = 209,
        ObjectToggleHideAll = 210,

        ObjectFrtSetPos = 220,
        ObjectFrtSetForeColor = 221,
        ObjectFrtSetBackColor = 222,
        ObjectFrtSetText = 223,
        ObjectFrtOnOff = 224,
        ObjectFrtToggle = 225,


        SetAppDistanceUnit = 300,
        SetDateAndTime = 301,
        SetDevVideoNorm = 302,
        SetConfigSubSet = 303,
        SetDistMainDirection = 304,
        ToggleDistMainDirection = 305,
        SwitchBackgroundTask = 306,
        ConfirmMessage = 307,
        ResetPanClockPos = 308,
        SetLiftPos = 309,
        SatOperationOnOff = 310,
        RadialScanOnOff = 311,
        ResetAlarm = 312,
        SetInspectionObject = 313,
        XchgMainLatDist = 314,
        LaserScanStartStop = 315,
        SetRauschDelta_VTG2 = 316,
        SetCustomerSpecials = 317,
        SetOperatingMode = 318,
        /// <summary>
        /// From here on the members take implicit numbers after SetOperatingMode's 318:
        /// InclinationAdjustZero is 319 and FUNC_ALLOW_ACCESSTOKEN ends the run at 343. Inserting a
        /// member shifts all of these. Adding 57 more would reach 400, which CrawlerGroup already
        /// holds, and the compiler accepts such duplicate enum values without a warning.
        /// </summary>
        InclinationAdjustZero,
        SetVideoInput,
        ToggleVideoInput,
        SetDistanceParameters,

        ToggleDistanceWheelDirection,
        SetDevDistanceUnit,
        SetDevInclinationUnit,
        SetDevDateFormat,
        SetDevLanguage,
        SetDevVideoType,

        Start3D,
        Stop3D,
        Get3DData,

        SendLicenseCode,
        DeviceInit,
        Set3DStartPosition,
        Set3DDirection,
        Start3DLateral,

        SetIbakPanoramo,
        EnableModifyDistanceUser,
        Get3DSensorOrientation,

        InclinationLSetZeroOffset,
        InclinationLRemoveZeroOffset,

        // Enables (1) or disables (0) the device's distance buttons.
        Functions_CHANGE_BTNENABLE,
        // Sent when a mouse drag of an OSD object ends, handing access back to the device.
        FUNC_ALLOW_ACCESSTOKEN,

        CrawlerGroup = 400,

        CrawlerStartUI = 401,

        CrawlerLaserOnOff = 402,
        CrawlerTrackingOnOff = 403,
        CrawlerElevator = 404,

        CrawlerClutch = 405,
        CrawlerMove = 406,
        CrawlerTurnLR = 407,
        CrawlerSetSpeed = 408,
        CrawlerSetWheelType = 409,

        CrawlerReelMove = 410,
        CrawlerReelSetSpeed = 411,

        CrawlerWiperOnOff = 412,
        CrawlerHeaterOnOff = 413,


        CameraShutterPMStep = 700,
        CameraShutterDefault = 701,

        CameraIrisPMStep = 702,
        CameraIrisAutoOnOff = 703,

        CameraFocusPMStep = 704,
        CameraFocusAutoOnOff = 705,

        CameraZoomPMStep = 706,

        CameraSetLight = 707,
        CameraSetAuxLight = 708,
        CameraSetLightSource = 709,


        //	Panorama360-Functions

        CameraMoveHome = 730,
        CameraRotate360 = 731,
        CameraPanLeft = 732,
        CameraPanRight = 733,
        CameraTiltUp = 734,
        CameraTiltDown = 735,
        CameraRotateCW = 736,
        CameraRotateCCW = 737,

        CameraUpRightPicture = 760, // set up right (+90) picture function on/off
        CameraUpDownMode = 761,     // set up-down measurement (pan/tilt=360)
        CameraFocusSave = 762,      // save current focus 
        CameraFocusAutoAutomaticOnOff = 763,  // auto focus switch auto on/off

        FTGetScreenWidth = 1000,
        FTGetScreenHeight = 1001,
        FTMultiForeColorText = 1002,
        FTMultiBackColorText = 1003,
        FTTestTextForeColor = 1004,
        FTTestTextBackColor = 1005,
        FTTestObjectForeColor = 1006,
        FTTestObjectBackColor = 1007,
        FTTestStatusForeColor = 1008,
        FTTestStatusBackColor = 1009,
        FTManualOSDObjects = 1010,
        FTTextBackIntensity = 1011,
        FTObjectBackIntensity = 1012,
        FTManObjectBackIntensity = 1013,
        FTTestManObjectForeColor = 1014,
        FTTestManObjectBackColor = 1015,
        FTObjectState = 1016,
        FTGraObjects = 1017,
        FtRauschDeltaMode = 1018,
        FtPanTiltRotateMode = 1019,
        FtPanTiltDirection = 1020,
        FtRotateDirection = 1021,
        FtPanTiltOffset = 1022,
        FtRotateOffset = 1023,
        FtVideoMouseSupport = 1024, // video mouse control support supported
        FtIbakPanoramoMode = 1025,  // 360-rotate mode
        FtMeasurementEvents = 1026, // en-/disable special measurement events

        test = 2000,

        GraObjShow = 2001,
        GraObjHide = 2002,
        GraObjAppPos = 2003,
        GraObjValRel = 2004,
        GraObjValAbs = 2005,
        GraObjGetValue = 2006,
        GraObjSetValue = 2007,

        //Spirallo functions

        StartSpiralloMeasurement = 2008,
        PauseSpiralloMeasurement = 2009,
        ResumeSpiralloMeasurement = 2010,
        StopSpiralloMeasurement = 2011,


        // special test functions

        test1 = 5000,
        test2 = 5001,
        test3 = 5002,
        test4 = 5003,
        test5 = 5004,

        /// <summary>
        /// zzzLastValue (5005) is one above test5 at 5004, the highest other member.
        /// </summary>
        zzzLastValue = 5005,

        // Names used by callers for the same members; same values.
        FUNC_GRAOBJ_SET_WHEEL = GraObjValRel,
        FUNC_GRAOBJ_SET_CURSOR = GraObjAppPos,
        FUNC_FEATURE_EXTERNAL_MOUSE = FtVideoMouseSupport

    } // enum Functions 

} // namespace
