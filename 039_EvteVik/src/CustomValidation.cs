using System;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// A rule over the whole record that a field adds to its own checks. The check returns false
    /// when the record breaks the rule; the error then carries the code and the field name
    /// followed by the message, for example "Width is required when Shape is not circular".
    /// </summary>
    public class CustomValidation
    {
        public CustomValidation(Func<JObject, bool> check, string errorCode, string message)
        {
            Check = check;
            ErrorCode = errorCode;
            Message = message;
        }

        public Func<JObject, bool> Check { get; }
        public string ErrorCode { get; }
        public string Message { get; }
    }
}
