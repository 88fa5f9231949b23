namespace CalveFen.Validation.Services.RulesetValidation
{
    /// <summary>
    /// Which rule file to check against, and in which language its texts are reported.
    /// </summary>
    public class RulesetValidationConfig
    {
        public string RulesetFilePath { get; set; }

        public string TranslationLanguageAndCountry { get; set; }
    }
}
