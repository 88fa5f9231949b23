namespace TORLATIX.App.ValvaRia.VX
{
    // The saved-event delegate of the global-meta grid controls, apart from the form's body
    // (GlobalMetaForm.cs) so the controls build while the form waits for its docking panes.
    public partial class GlobalMetaForm
    {
        public delegate void GlobalMetaEntityObjectSavedEventHandler(object sender, object entityObject);
    }
}
