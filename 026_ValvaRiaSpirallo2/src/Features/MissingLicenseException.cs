using System;

namespace ValvaRia.Spirallo2.Features
{
    // The exception that is thrown when the camera does not have a license to run.
    [Serializable]
    public class MissingLicenseException : Exception
    {
        public MissingLicenseException() { }
        public MissingLicenseException(string message) : base(message) { }
        public MissingLicenseException(string message, Exception innerException) : base(message, innerException) { }
    }
}
