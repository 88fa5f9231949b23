namespace Internal
{
    /// <summary>
    /// Template designer paint settings (LorlaRel.NDK.WinForms.__Global.Settings) that the
    /// resizable template elements read before painting.
    /// </summary>
    internal class Vm6
    {
        /// <summary>Painting of the template elements is suspended: they draw nothing.</summary>
        internal bool v9z6;

        /// <summary>Elements are drawn as placeholders only, without their content.</summary>
        internal bool v9z9;

        /// <summary>Viewers of the map elements are being prepared: template painting waits.</summary>
        internal bool t9zP;

        /// <summary>Control that gets the focus back after an edit (the designer's page control).</summary>
        internal System.Windows.Forms.Control F9zt;

        /// <summary>The template designer form (it sets itself here): its ActiveControl gets F9zt back.</summary>
        internal System.Windows.Forms.Form p9zL;
    }
}
