using System;

namespace EvteVik
{
    /// <summary>
    /// Marks a record member with the presence rule of its field (<see cref="EvteVik.Required"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RequiredAttribute : Attribute
    {
        public RequiredAttribute(Required required)
        {
            Required = required;
        }

        public Required Required { get; }
    }
}
