using System;

namespace ValvaRia.Spirallo2.Views
{
    /// <summary>
    /// Enum representing commands that can be sent to BusySplashForm.
    /// </summary>
    public enum BusySplashCommand
    {
        /// <summary>
        /// Sets the display message.
        /// </summary>
        SetMessage
    }
}
