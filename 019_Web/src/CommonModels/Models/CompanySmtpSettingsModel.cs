/*
 * SMTP settings for a company's outgoing mail, with defaults that leave sending turned off.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.CommonModels.Models
{
    public class CompanySmtpSettingsModel
    {
        /// <summary>
        /// The defaults are sending disabled, SSL on, port 587, and empty strings rather than null
        /// in every text field.
        /// </summary>
        public CompanySmtpSettingsModel()
        {
            Enabled = false;
            EnableSsl = true;
            Port = 587;
            Host = string.Empty;
            Password = string.Empty;
            SenderDisplayText = string.Empty;
            SenderEmailAddress = string.Empty;
            Username = string.Empty;
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// Keeps an empty submitted string as empty instead of null when bound, which matches the
        /// constructor's defaults.
        /// </summary>
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string SenderDisplayText { get; set; }

        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string SenderEmailAddress { get; set; }

        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Host { get; set; }

        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Username { get; set; }

        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Password { get; set; }

        //A TCP port number.
        public int Port { get; set; }

        public bool EnableSsl { get; set; }
    }
}
