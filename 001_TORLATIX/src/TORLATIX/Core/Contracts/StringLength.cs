namespace TORLATIX.Core.Contracts;

/// <summary>
/// Names the rule that a text must stay within its maximum length. Models build their message keys from it with
/// <c>nameof(StringLength)</c> (for example <c>Email_StringLength</c>), so every key spells the rule the same way.
/// Not an attribute, so <c>[StringLength]</c> still resolves to the DataAnnotations attribute.
/// </summary>
public static class StringLength
{
}
