namespace Internal
{
    /// <summary>
    /// Template designer paint settings (LorlaRel.NDK.WinForms.__Global.Settings) that the
    /// resizable template elements read before painting.
    /// </summary>
    internal class TemplateDesignerSettings
    {
        /// <summary>Painting of the template elements is suspended: they draw nothing.</summary>
        internal bool PaintingSuspended;

        /// <summary>Elements are drawn as placeholders only, without their content.</summary>
        internal bool Wireframe;

        /// <summary>Viewers of the map elements are being prepared: template painting waits.</summary>
        internal bool PreparingViewers;

        /// <summary>Control that gets the focus back after an edit (the designer's page control).</summary>
        internal System.Windows.Forms.Control FocusControl;

        /// <summary>The template designer form (it sets itself here): its ActiveControl gets FocusControl back.</summary>
        internal System.Windows.Forms.Form DesignerForm;
    }
}
