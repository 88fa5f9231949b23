namespace TORLATIX.Core.Contracts;

/// <summary>
/// Names the rule that a text must be a valid e-mail address. Models build their message keys from it with
/// <c>nameof(EmailAddress)</c> (for example <c>Email_EmailAddress</c>), so every key spells the rule the same way.
/// Not an attribute, so <c>[EmailAddress]</c> still resolves to the DataAnnotations attribute.
/// </summary>
public static class EmailAddress
{
}
