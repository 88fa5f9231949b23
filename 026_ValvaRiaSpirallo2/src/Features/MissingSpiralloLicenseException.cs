using System;

namespace ValvaRia.Spirallo2.Features
{
    // The exception that is thrown when the Spirallo camera does not have a license to run.
    [Serializable]
    public class MissingSpiralloLicenseException : Exception
    {
        public MissingSpiralloLicenseException() { }
        public MissingSpiralloLicenseException(string message) : base(message) { }
        public MissingSpiralloLicenseException(string message, Exception innerException) : base(message, innerException) { }
    }
}
