/*
 * Declares an attribute that records nullability as a byte array: the single-byte constructor
 * wraps its value in a one-element array, and the other constructor takes the caller's array.
 */
namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Specifies the declared nullability of reference types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field |
                    AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue |
                    AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte value)
        {
            this.NullableFlags = new byte[] { value };
        }

        /// <summary>
        /// Keeps the passed array itself, without copying it, so a null argument leaves
        /// NullableFlags null.
        /// </summary>
        public NullableAttribute(byte[] args)
        {
            this.NullableFlags = args;
        }
    }
}
