/*
 * Runs the geometry rules of a rule file against the geometries a data provider supplies. Validate
 * loads the rules on every call, splits them by scope and pairs each geometry with each rule of
 * its scope. Check evaluates one pair, and GetProperty resolves each field a check asks for, first
 * from the shape and then from the row's columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveFen.Validation.Files;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Models.Geometry;
using CalveFen.Validation.Ruleset;
using CalveFen.Validation.Services.RulesetValidation;

namespace CalveFen.Validation.Services
{
    /// <summary>
    /// Checks every pipeline (or measurement) geometry against every geometry rule of the rule
    /// file: one result per rule and geometry, Successful when all checks hold, else Error or
    /// Warning after the rule's fail level. Besides the row's columns a geometry offers Length2D,
    /// Length3D and X, Y, Z (of its first point), measured from its shape.
    /// </summary>
    public class RulesetValidationService : IValidationService<RulesetValidationConfig>
    {
        public IEnumerable<ValidationResult> Validate(RulesetValidationConfig config, IValidationDataProvider dataProvider, IShapeWktProvider shapeWktProvider)
        {
            List<Rule> rules = RulesetFile.Load(config.RulesetFilePath, config.TranslationLanguageAndCountry);
            var results = new List<ValidationResult>();

            // Plain == is enough because RulesetFile stores the scope as one of its two constants.
            List<Rule> pipelineRules = rules.Where(r => r.Scope == RulesetFile.PipelineGeometryScope).ToList();
            if (pipelineRules.Count > 0)
            {
                // Geometries are requested only when rules of that scope exist. Results come
                // grouped per geometry, with the rules in file order.
                foreach (PipelineGeometry pipeline in dataProvider.GetPipelineGeometries())
                {
                    results.AddRange(pipelineRules.Select(rule => Check(rule, pipeline, "PipelineGeometry", shapeWktProvider)));
                }
            }

            List<Rule> measurementRules = rules.Where(r => r.Scope == RulesetFile.MeasurementGeometryScope).ToList();
            if (measurementRules.Count > 0)
            {
                foreach (MeasurementGeometry measurement in dataProvider.GetMeasurementGeometries())
                {
                    results.AddRange(measurementRules.Select(rule => Check(rule, measurement, "MeasurementGeometry", shapeWktProvider)));
                }
            }

            return results;
        }

        private static RulesetValidationResult Check(Rule rule, PipelineGeometry geometry, string dataName, IShapeWktProvider shapeWktProvider)
        {
            // A rule without checks passes. All stops at the first failing check, so the fields of
            // later checks are not read.
            bool passed = rule.Checks.All(check => check.Evaluate(name => GetProperty(geometry, name, shapeWktProvider)));
            // Information is never produced here. On failure Message is FailureText, which is null
            // for a rule without a fail element.
            var result = new RulesetValidationResult
            {
                Rule = rule,
                Severity = passed ? ValidationResultSeverity.Successful : rule.IsFailureError ? ValidationResultSeverity.Error : ValidationResultSeverity.Warning,
                Message = passed ? string.Empty : rule.FailureText,
            };
            result.Data["Rule"] = rule;
            result.Data[dataName] = geometry;
            return result;
        }

        private static object GetProperty(PipelineGeometry geometry, string name, IShapeWktProvider shapeWktProvider)
        {
            bool hasShape = !string.IsNullOrWhiteSpace(geometry.ShapeWkt);
            // Names match ignoring case. These five names shadow any column of the same name, so a
            // column "X" is never read.
            switch (name?.ToUpperInvariant())
            {
                case "LENGTH2D":
                    // A blank shape gives null without calling the provider.
                    return hasShape ? (object)shapeWktProvider.Get2DLength(geometry.ShapeWkt) : null;
                case "LENGTH3D":
                    return hasShape ? (object)shapeWktProvider.Get3DLength(geometry.ShapeWkt) : null;
                case "X":
                    return hasShape ? shapeWktProvider.GetX(geometry.ShapeWkt) : null;
                case "Y":
                    return hasShape ? shapeWktProvider.GetY(geometry.ShapeWkt) : null;
                case "Z":
                    return hasShape ? shapeWktProvider.GetZ(geometry.ShapeWkt) : null;
            }
            // The null check keeps TryGetValue from meeting a null key. A missing column also
            // gives null.
            return name != null && geometry.Attributes.TryGetValue(name, out object value) ? value : null;
        }
    }
}
