/*
 * Gives every translation class the current user id and culture through two static delegates,
 * which must be assigned before any text is read because both are invoked without a null check.
 */
using System;
using System.Globalization;
using System.Threading;

namespace TORLATIX.Licensing.WebModels.Translations
{
    public class BaseTranslation
    {
        public static Func<String> UserIdFunc { get; set; }
        public static Func<String> AcceptLanguageFunc { get; set; }

        public static Guid UserId
        {
            get
            {
                var id = UserIdFunc.Invoke() ?? String.Empty;

                // An empty or non-GUID id leaves userId as Guid.Empty.
                Guid.TryParse(id, out var userId);

                return userId;
            }
        }
        public static CultureInfo AcceptLanguage
        {
            get
            {
                var acceptLanguage = AcceptLanguageFunc.Invoke() ?? String.Empty;

                // Null or empty falls back to the current thread's culture, while an unknown name
                // makes GetCultureInfo throw CultureNotFoundException.
                return !String.IsNullOrEmpty(acceptLanguage) ? CultureInfo.GetCultureInfo(acceptLanguage) : Thread.CurrentThread.CurrentCulture;
            }
        }
    }
}
