using System;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Error raised or reported by the API; wraps the underlying exception where there is one.
    /// </summary>
    public class ValvaRiaAPIException : Exception
    {
        public ValvaRiaAPIException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Wraps an exception, keeping its message; an API exception is passed on as it is.
        /// </summary>
        public static ValvaRiaAPIException New(Exception exception)
        {
            var apiException = exception as ValvaRiaAPIException;
            if (apiException != null)
            {
                return apiException;
            }
            return new ValvaRiaAPIException(exception.Message, exception);
        }
    }
}
