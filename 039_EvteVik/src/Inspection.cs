using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// The shared part of pipe, lateral and manhole inspections and the validation run over an
    /// inspection record and its condition records.
    /// </summary>
    public abstract class Inspection
    {
        public string InspectionID;
        public string Inspection_Status;
        public string Pipe_Use;
        public bool IsImperial;

        public List<Condition> Conditions = new List<Condition>();

        public abstract string Prefix();

        /// <summary>
        /// Pipe size that intrusion checks compare with; 0 where the record has no size.
        /// </summary>
        public virtual int SizeForIntrusion()
        {
            return 0;
        }

        /// <summary>
        /// Shortest span a continuous defect may have: 3 ft or 1 m.
        /// </summary>
        public virtual decimal MinDistanceForContinuousDefects()
        {
            return IsImperial ? 3M : 1M;
        }

        public virtual void NormalizeCodes()
        {
            Pipe_Use = Pipe_Use?.ToUpper();
        }

        /// <summary>
        /// Rules of the inspection record that go beyond single fields; runs against the record as
        /// submitted.
        /// </summary>
        public abstract void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output);

        /// <summary>
        /// Pairs the starts and finishes of continuous defects, checks each pair, then runs every
        /// condition's own checks and calculates its grades.
        /// </summary>
        public virtual void RunConditionValidations(ValidationOutput output)
        {
            var entity = Prefix() + "_Conditions";
            var ordered = Conditions.Where(c => c != null).OrderBy(c => c.Distance ?? 0M).ToList();
            foreach (var start in ordered.Where(c => c.Continuous != null && c.Continuous.StartsWith("S")))
            {
                var number = start.Continuous.Substring(1);
                var finish = ordered.FirstOrDefault(c => c.match == null && c.Continuous == "F" + number && (c.Distance ?? 0M) >= (start.Distance ?? 0M));
                if (finish == null)
                {
                    output.AddError(entity, start.ConditionID, "Continuous", start.Continuous, "INVALID_VALUE", "Continuous defect " + start.Continuous + " has no finish F" + number + ".");
                    continue;
                }
                start.match = finish;
                finish.match = start;
                if (start.Code() != finish.Code())
                {
                    output.AddError(entity, finish.ConditionID, "Continuous", finish.Continuous, "INVALID_VALUE", "Continuous defect " + start.Continuous + " must start and finish with the same code.");
                }
                var span = (finish.Distance ?? 0M) - (start.Distance ?? 0M);
                if (span < MinDistanceForContinuousDefects())
                {
                    output.AddError(entity, start.ConditionID, "Continuous", start.Continuous, "INVALID_VALUE",
                        "Continuous defect " + start.Continuous + " must span at least " + MinDistanceForContinuousDefects().ToString(CultureInfo.InvariantCulture) + ".");
                }
            }
            foreach (var finish in ordered.Where(c => c.Continuous != null && c.Continuous.StartsWith("F") && c.match == null))
            {
                output.AddError(entity, finish.ConditionID, "Continuous", finish.Continuous, "INVALID_VALUE", "Continuous defect " + finish.Continuous + " has no start S" + finish.Continuous.Substring(1) + ".");
            }

            foreach (var condition in ordered)
            {
                condition.RunCodeSpecificValidations(output);
                condition.RunAdditionalValidations(output);
                condition.CalculateSeparateGrades();
            }
        }

        /// <summary>
        /// Reports a measurement over the limit of the unit system or with more decimals than it
        /// allows.
        /// </summary>
        protected void ValidateDecimalValue(decimal? value, string field, decimal max, int decimals, string units, ValidationOutput output)
        {
            if (value == null)
            {
                return;
            }
            var entity = Prefix() + "_Inspections";
            if (value > max)
            {
                output.AddError(entity, InspectionID, field, value.Value.ToString(CultureInfo.InvariantCulture), "INVALID_VALUE",
                    field + " must not be over " + max.ToString(CultureInfo.InvariantCulture) + " when using " + units + " units.");
            }
            if (ValidationField.CountDecimals(value.Value) > decimals)
            {
                output.AddError(entity, InspectionID, field, value.Value.ToString(CultureInfo.InvariantCulture), "INVALID_VALUE",
                    field + " must not have over " + decimals + " decimals when using " + units + " units.");
            }
        }

        /// <summary>
        /// Validates one inspection record with its condition records: the field tables of both
        /// (each class's static Fields), then codes normalised, the inspection's own rules, the
        /// condition checks and the grades. Values that fail their field check stay unset on the
        /// returned objects.
        /// </summary>
        public static TInspection Validate<TInspection, TCondition>(JObject inspectionJson, IEnumerable<JObject> conditionsJson, ValidationOutput output)
            where TInspection : Inspection
            where TCondition : Condition
        {
            var inspection = Read<TInspection>(inspectionJson);
            ValidationField.ValidateRecord(FieldsOf(typeof(TInspection)), inspectionJson, inspection.Prefix() + "_Inspections", inspection.InspectionID, output);
            inspection.NormalizeCodes();
            inspection.RunAdditionalValidations(inspectionJson, output);

            foreach (var conditionJson in conditionsJson ?? Enumerable.Empty<JObject>())
            {
                var condition = Read<TCondition>(conditionJson);
                ValidationField.ValidateRecord(FieldsOf(typeof(TCondition)), conditionJson, condition.Prefix() + "_Conditions", condition.ConditionID, output);
                condition.Inspection = inspection;
                condition.NormalizeCodes();
                inspection.Conditions.Add(condition);
            }

            inspection.RunConditionValidations(output);
            return inspection;
        }

        private static IEnumerable<ValidationField> FieldsOf(Type recordType)
        {
            var fields = recordType.GetField("Fields", BindingFlags.Public | BindingFlags.Static);
            return fields?.GetValue(null) as IEnumerable<ValidationField> ?? Enumerable.Empty<ValidationField>();
        }

        /// <summary>
        /// Fills a record object from JSON; a value that does not convert is skipped (the field
        /// check reports it).
        /// </summary>
        private static T Read<T>(JObject json)
        {
            var serializer = JsonSerializer.Create(new JsonSerializerSettings
            {
                Error = (sender, args) => args.ErrorContext.Handled = true
            });
            return json.ToObject<T>(serializer);
        }
    }
}
