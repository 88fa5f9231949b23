namespace TORLATIX.ValvaRia.LOGIC
{
    public static partial class StandardSpecificLogic
    {
        /// <summary>The template follows DWA.</summary>
        public static bool IsDwa(string templateName) => Names(templateName, "DWA");

        /// <summary>The template follows ISYBAU or DWA.</summary>
        public static bool IsIsybauOrDwa(string templateName) => IsIsybau(templateName) || IsDwa(templateName);
    }
}
