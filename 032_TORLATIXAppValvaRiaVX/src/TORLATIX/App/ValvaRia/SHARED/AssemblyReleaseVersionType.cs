/*
 * Assembly-level attribute that stores a release version type string and exposes it through Value.
 */
using System;

namespace TORLATIX.App.ValvaRia.SHARED
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyReleaseVersionType : Attribute
    {
        private readonly string _value;

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Without an argument, Value is an empty string.
        /// </summary>
        public AssemblyReleaseVersionType() : this(string.Empty)
        {
        }

        public AssemblyReleaseVersionType(string txt)
        {
            _value = txt;
        }
    }
}
