/*
 * User preferences exchanged with the client, including moment.js format strings derived from
 * DateFormat.
 */
using Web.CommonModels.Extensions;
using System;

namespace Web.CommonModels.Models
{
  [Serializable]
  public class UserSettingBindingModel
  {
    public string Language { get; set; }
    public string DateFormat { get; set; }
    public int? ProjectActivityPeriod { get; set; }
    public bool IsNotifiedAboutLowSpace { get; set; }
    public bool IsAdjustObservationGridToPageHeigth { get; set; }
    public bool IsGuidedTourIntroCompleted { get; set; }
    public bool IsGuidedTourProjectCompleted { get; set; }
    public bool HideSectionsWithoutObservations { get; set; }
    public bool HideNodesWithoutObservations { get; set; }
    public string Currency { get; set; }
    public string UserEmail { get; set; }
    /// <summary>
    /// Runs DateFormat through ConvertDateFormatForMomentJs, which upper-cases d and y and then
    /// turns DDDD and DDD back into dddd and ddd. For example, dd/MM/yyyy becomes DD/MM/YYYY. A
    /// null or empty DateFormat gives an empty string.
    /// </summary>
    public string MomentJsDateFormat
    {
      get
      {
        if (!string.IsNullOrEmpty(this.DateFormat))
        {
          return DateTimeExtensions.ConvertDateFormatForMomentJs(this.DateFormat);
        }
        else
        {
          return "";
        }
      }
    }

    public string MomentJsTimeFormat => "HH:mm";

    /// <summary>
    /// With an empty date format this gives a leading space, as in " HH:mm".
    /// </summary>
    public string MomentJsDateTimeFormat => $"{MomentJsDateFormat} {MomentJsTimeFormat}";

    public bool UploadExchangeFolder { get; set; }
    public bool UploadExchangeMedia { get; set; }
    public bool IsPrivatePolicyAccepted { get; set; }
    public int? DirectLinksPeriod { get; set; }
    public bool StartPipeFromNodeCenter { get; set; }
    public bool HasFlexModeAccess { get; set; }
    public bool HasEnterpriseModeAccess { get; set; }
    public bool HasMobileAppModeAccess { get; set; }
    public bool HasMobileAppAdminModeAccess { get; set; }
    public AutoAiScanType AutoAiScanType { get; set; }
  }
}
