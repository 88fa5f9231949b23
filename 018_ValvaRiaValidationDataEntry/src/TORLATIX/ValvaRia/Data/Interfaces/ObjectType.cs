namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>The kind of an inspected object, inspection or observation.</summary>
    public enum ObjectType
    {
        Section,
        Node,
        Lateral,
        /// <summary>An observation made while visiting (inspecting) a pipe.</summary>
        Visit,
    }
}
