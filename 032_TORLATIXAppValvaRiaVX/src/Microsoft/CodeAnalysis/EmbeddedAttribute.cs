namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Indicates that the attributed type is to be emitted into referencing assemblies.
    /// </summary>
    /// <remarks>For use in source only. The compiler recognizes the presence of this attribute as indicating
    /// the type to which it is attached will be emitted into the referencing assembly.</remarks>
    internal sealed class EmbeddedAttribute : System.Attribute
    {
        /// <summary>
        /// The compiler looks for this attribute only by its full name, so the namespace and class
        /// name must stay as they are.
        /// </summary>
        public EmbeddedAttribute() { }
    }
}
