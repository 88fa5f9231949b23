namespace TORLATIX.Core.Contracts;

/// <summary>
/// Names the rule that a value must be present. Models build their message keys from it with
/// <c>nameof(Required)</c> (for example <c>Email_Required</c>), so every key spells the rule the same way.
/// Not an attribute, so <c>[Required]</c> still resolves to the DataAnnotations attribute.
/// </summary>
public static class Required
{
}
