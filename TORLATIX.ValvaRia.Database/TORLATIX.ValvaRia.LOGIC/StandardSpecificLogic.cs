using System;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>Which data standard a template follows, told by its name.</summary>
    public static partial class StandardSpecificLogic
    {
        /// <summary>The template follows GDMS, whose projects key their nodes by group ("Strang").</summary>
        public static bool IsGdms(string templateName) => Names(templateName, "GDMS");

        public static bool IsDdms(string templateName) => Names(templateName, "DDMS");

        public static bool IsIsybau(string templateName) => Names(templateName, "ISYBAU");

        private static bool Names(string templateName, string standard) =>
            templateName != null && templateName.IndexOf(standard, StringComparison.OrdinalIgnoreCase) >= 0;
    }
}
