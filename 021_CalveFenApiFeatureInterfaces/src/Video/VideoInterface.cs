/*
 * Defines request contracts for a video grabber's text and bitmap overlay and for reading and
 * writing its settings. Text requests place text by Col and Row, with an optional colour pair
 * given as 32-bit ARGB ints. The bitmap request sends raw BGRA bytes with their size, or a path to
 * such data. Settings come back as SettingDescriptor entries whose values, limits and choices are
 * all strings, and they go out as Key and Value string pairs.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;


namespace CalveFen.Api.FeatureInterfaces.Video
{
    #region Overlay



    [ApiDataContract]
    public sealed class VideoGrabberOverlayWriteTextRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public int Col { get; set; }

        [ApiDataMember(3)]
        public int Row { get; set; }

        [ApiDataMember(4)]
        public string Text { get; set; }
    }



    [ApiDataContract]
    public sealed class VideoGrabberOverlayWriteTextWithColorRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public int Col { get; set; }

        [ApiDataMember(3)]
        public int Row { get; set; }

        [ApiDataMember(4)]
        public string Text { get; set; }

        /// <summary>
        /// ARGB is packed into a signed int, so any colour with an alpha of 0x80 or more is
        /// negative; fully opaque white, 0xFFFFFFFF, is sent as -1.
        /// </summary>
        [ApiDataMember(5)]
        public int TextColorArgb { get; set; }

        [ApiDataMember(6)]
        public int TextBackColorArgb { get; set; }
    }



    [ApiDataContract]
    public sealed class VideoGrabberOverlayDeleteTextRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public int Col { get; set; }

        [ApiDataMember(3)]
        public int Row { get; set; }

        /// <summary>
        /// Unlike the write requests, this one carries a Length instead of Text; Col, Row and
        /// Length are not range-checked here.
        /// </summary>
        [ApiDataMember(4)]
        public int Length { get; set; }
    }



    [ApiDataContract]
    public sealed class VideoGrabberOverlaySetColorRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public int TextColorArgb { get; set; }

        [ApiDataMember(3)]
        public int TextBackColorArgb { get; set; }
    }



    [ApiDataContract]
    public sealed class VideoGrabberOverlaySetEnableRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public bool Enable { get; set; }
    }



    [ApiDataContract]
    public sealed class VideoGrabberOverlaySetIntRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public int Value { get; set; }
    }



    [ApiDataContract]
    public sealed class VideoGrabberOverlayBitmapRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        /// <summary>
        /// Nothing checks this against Width and Height. Tightly packed BGRA uses 4 bytes per
        /// pixel, so a 100 by 50 image is 100*50*4 = 20000 bytes.
        /// </summary>
        [ApiDataMember(2)]
        public byte[] BgraData { get; set; }

        [ApiDataMember(3)]
        public int Width { get; set; }

        [ApiDataMember(4)]
        public int Height { get; set; }

        /// <summary>
        /// Both BgraData and this path default to null, and the request allows either or both to be
        /// sent.
        /// </summary>
        [ApiDataMember(5)]
        public string BgraFilePath { get; set; }
    }



    #endregion



    #region Settings



    [ApiDataContract]
    public sealed class SettingDescriptor
    {
        [ApiDataMember(1)]
        public string Key { get; set; }

        [ApiDataMember(2)]
        public string DisplayName { get; set; }

        [ApiDataMember(3)]
        public SettingType Type { get; set; }

        [ApiDataMember(4)]
        public string CurrentValue { get; set; }

        [ApiDataMember(5)]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Limits are strings like the values, so numeric bounds must be formatted and parsed as
        /// text. EnumValues has no initializer and stays null unless set.
        /// </summary>
        [ApiDataMember(6)]
        public string MinValue { get; set; }

        [ApiDataMember(7)]
        public string MaxValue { get; set; }

        [ApiDataMember(8)]
        public List<string> EnumValues { get; set; }
    }



    [ApiDataContract]
    public sealed class VideoGrabberGetSettingsResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();

        [ApiDataMember(2)]
        public List<SettingDescriptor> Settings { get; set; } = new List<SettingDescriptor>();
    }



    [ApiDataContract]
    public sealed class VideoGrabberSetSettingsRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        /// <summary>
        /// Empty list by default, so sending the request unchanged carries no settings.
        /// </summary>
        [ApiDataMember(2)]
        public List<SettingValue> Values { get; set; } = new List<SettingValue>();
    }



    [ApiDataContract]
    public sealed class SettingValue
    {
        [ApiDataMember(1)]
        public string Key { get; set; }

        [ApiDataMember(2)]
        public string Value { get; set; }
    }



    #endregion

}
