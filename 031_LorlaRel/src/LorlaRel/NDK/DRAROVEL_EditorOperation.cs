namespace LorlaRel.NDK
{
    /// <summary>
    ///   What the editor does to a point: the OnEditorBefore/AfterPointInsert and
    ///   OnEditorBefore/AfterPointUpdate events tell their handlers which one.
    /// </summary>
    public enum DRAROVEL_EditorOperation
    {
        Insert,
        Update
    }
}
