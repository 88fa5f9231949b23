/*
 * Runs a ruleset validation against a project database connection and sorts each rule result into
 * a success list or a failure list. The constructor sets the ruleset path and the current
 * translation language once. Each Validate call clears both lists, builds a new data provider and
 * service around the given connection, and splits the results by severity. Results from an earlier
 * call are therefore replaced by each new call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using CalveFen.Validation;
using CalveFen.Validation.DataProviders;
using CalveFen.Validation.Services.RulesetValidation;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    internal class Geometry3DValidationContext
    {
        public List<CalveFen.Validation.Ruleset.RulesetValidationResult> RuleFailures { get; private set; } = new List<CalveFen.Validation.Ruleset.RulesetValidationResult>();
        public List<CalveFen.Validation.Ruleset.RulesetValidationResult> RuleSuccesses { get; private set; } = new List<CalveFen.Validation.Ruleset.RulesetValidationResult>();

        public Geometry3DValidationContext(string rulesetXmlFile)
        {
            ValidationConfig = new RulesetValidationConfig
            {
                RulesetFilePath = rulesetXmlFile,
                TranslationLanguageAndCountry = TORLATIX.Core.Translation.CurrentLanguage
            };
        }

        public RulesetValidationConfig ValidationConfig { get; private set; }

        public void Validate(IDbConnection vxProjectDbConnection, IEnumerable<Guid> mainObjectPks)
        {
            RuleFailures.Clear();
            RuleSuccesses.Clear();

            var dataProvider = new VXProjectDbValidationDataProvider(vxProjectDbConnection);
            var validationService = new CalveFen.Validation.Services.RulesetValidationService();
            var validationExecutionContext = new ValidationExecutionContext(validationService, dataProvider);
            var ruleResults = validationExecutionContext.Validate<CalveFen.Validation.Services.RulesetValidation.RulesetValidationConfig>(ValidationConfig, ShapeWktProvider.Instance);
            // Cast throws if any returned result is not a RulesetValidationResult, so a foreign
            // result type aborts the whole run midway.
            foreach (var result in ruleResults.Cast<CalveFen.Validation.Ruleset.RulesetValidationResult>())
            {
                // Any severity other than Successful counts as a failure.
                if (result.Severity == CalveFen.Validation.ValidationResultSeverity.Successful)
                {
                    RuleSuccesses.Add(result);
                }
                else
                {
                    RuleFailures.Add(result);
                }
            }
        }
    }
}
