namespace Web.CommonModels.Models
{
    // Backend should be in sync with ShepherdJs specific names
    public enum GuidedTourType
    {
        /// <summary>
        /// Names are sent as text to the tour library, so renaming a member breaks the tour it
        /// selects.
        /// </summary>
        Intro,
        Project,
    }
}
