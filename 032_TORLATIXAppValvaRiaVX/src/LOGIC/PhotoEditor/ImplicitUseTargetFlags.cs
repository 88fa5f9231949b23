using System;
namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
    /// <summary>
    /// Flags choosing what counts as used by the marking.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default equals Itself, value 1.
        /// </summary>
        Default = Itself,
        Itself = 1,

        /// <summary>
        /// Members of entity marked with attribute are considered used.
        /// </summary>
        Members = 2,

        /// <summary>
        /// Entity marked with attribute and all its members considered used.
        /// </summary>
        WithMembers = Itself | Members,
    }
}
