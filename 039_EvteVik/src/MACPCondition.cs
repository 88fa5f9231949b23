/*
 * Validates one manhole condition record and grades it. The static field table supplies the
 * generic per-field type and range rules, and the overrides add rules that depend on the MACP
 * code, the component or the inspection's unit system. NormalizeCodes uppercases the codes, and
 * the string comparisons in RunAdditionalValidations and the grade lookup expect those uppercase
 * values. Grade calculators and code-specific rule sets are found in lookup tables keyed by the
 * code. A null code skips them, and a KeyNotFoundException ends that step without output.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{
	public class MACPCondition : Condition
	{
		/// <summary>
		/// Each entry gives a field name, two labels, the type, whether the field is required and
		/// its limits. Distance and both dimensions allow up to 9999.999 here, and
		/// RunAdditionalValidations narrows that limit for some codes and units.
		/// </summary>
		public static readonly List<ValidationField> Fields = new List<ValidationField>
		{
			new ValidationField("ConditionID", "ConditionID", "ConditionID", FieldType.Id, Required.Yes),
			new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Id, Required.Yes),
			new ValidationField("Distance", "Distancia", "Distance", FieldType.Decimal, Required.Yes, minValue: 0M, maxValue: 9999.999M, decimalPlaces: 3),
			new ValidationField("Counter", "Contador", "Compteur", FieldType.Decimal, Required.No, minValue: 0M, maxValue: 999999.999M, decimalPlaces: 3),
			new ValidationField ("MH_Component_ID", "Componente", "Composante", FieldType.String, Required.No, predefinedValues: Constants.MACPComponentCodes),
			new ValidationField("MACP_Code", "Código_PACP", "Code PACP", FieldType.String, Required.Yes, predefinedValues: PACPCode.AllKeys),
			new ValidationField("Continuous", "Continuo", "Défaut continu", FieldType.String, Required.No, stringRegex: Constants.ContinuousDefectRegex),
			new ValidationField("Value_1st_Dimension", "Valor_1a_Dimensión", "Mesure - Dimensions, 1re", FieldType.Decimal, Required.No, minValue: 0M, maxValue: 9999.999M, decimalPlaces: 3),
			new ValidationField("Value_2nd_Dimension", "Valor_2a_Dimensión", "Mesure - Dimensions, 2e", FieldType.Decimal, Required.No, minValue: 0M, maxValue: 9999.999M, decimalPlaces: 3),
			new ValidationField("Value_Percent", "Valor_Porcentaje", "Mesure - %", FieldType.Decimal, Required.No, minValue: 0M, maxValue: 100M, decimalPlaces: 3),
			new ValidationField("Joint", "Junta", "Joint", FieldType.Boolean, Required.No),
			new ValidationField("Step", "Escalón", "Échelon", FieldType.Boolean, Required.No),
			new ValidationField("Clock_At_From", "Ubicación_a_la_/_Desde", "Référence horaire À/De", FieldType.Integer, Required.No, minValue: 1M, maxValue: 12M),
			new ValidationField("Clock_To", "Ubicación_Hasta", "Référence horaire À", FieldType.Integer, Required.No, minValue: 1M, maxValue: 12M),
			new ValidationField("Remarks", "Observaciones", "Remarques", FieldType.String, Required.No, stringMaxLength: 255),
			new ValidationField("VCR_Time", "Tiempo_Video", "Temps vidéo", FieldType.String, Required.No, stringRegex: Constants.VCRTimeRegex),
			new ValidationField("Grade", "Calificación", "Niveau", FieldType.Integer, Required.No, minValue: 0M, maxValue: 5M)
		};
		
		public string MACP_Code;
		public string MH_Component_ID;
		public bool? Step;

		/// <summary>
		/// Spacing used for continuous defects in imperial inspections; the metric override returns
		/// 0.3.
		/// </summary>
		public override decimal DistancePerContinuousDefectImperial()
		{
			return 1M;
		}

		public override decimal DistancePerContinuousDefectMetric()
		{
			return 0.3M;
		}

		public override string Prefix()
		{
			return "MACP";
		}

		/// <summary>
		/// A null code comes back as an empty string, so callers can concatenate or compare it
		/// without a null check.
		/// </summary>
		public override string Code()
		{
			return MACP_Code ?? "";
		}

		public override void NormalizeCodes()
		{
			base.NormalizeCodes();
			// Null-conditional calls leave absent codes null instead of throwing.
			MACP_Code = MACP_Code?.ToUpper();
			MH_Component_ID = MH_Component_ID?.ToUpper();
		}

		public override void CalculateSeparateGrades()
		{
			// Without a code there is no grading entry to look up.
			if (MACP_Code == null)
			{
				return;
			}
			
			try
			{
				// Uses the code as stored, not uppercased as in the validation lookup below, so it
				// relies on NormalizeCodes having run. A KeyNotFoundException lands in the empty
				// catch and sets no grade.
				MACPGradeCalculation.All[MACP_Code].CalculateGradesFor(this);
			}
			catch (KeyNotFoundException)
			{
			}
		}

		public override void RunCodeSpecificValidations(ValidationOutput output)
		{
			base.RunCodeSpecificValidations(output);

			if (MACP_Code == null)
			{
				return;
			}
			
			try
			{
				// Uppercases before the lookup so lowercase input still finds its rule set. Any
				// errors are filed under MACP_Conditions with this ConditionID.
				PACPCode.All[MACP_Code.ToUpper()].Validate(this, "MACP_Conditions", output, ConditionID);
			}
			catch (KeyNotFoundException)
			{
			}
		}

		public override void RunAdditionalValidations(ValidationOutput output)
		{
			int divideBy = 1;
			
			// The code and the inspection's unit system are both needed below, so either one
			// missing skips every rule in this method, including the component checks at the end.
			if (MACP_Code == null || Inspection == null)
			{
				return;
			}

			if (Value_1st_Dimension != null)
			{
				// Codes beginning with G cap both dimensions at 999.999 whatever the units. The
				// second dimension is checked only when the first is present.
				if (MACP_Code.StartsWith("G"))
				{
					if (Value_1st_Dimension > 999.999M)
					{
						output.AddError("MACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be under 999.999 for grout codes.");
					}

					if (Value_2nd_Dimension != null)
					{
						if (Value_2nd_Dimension > 999.999M)
						{
							output.AddError("MACP_Conditions", ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(), "INVALID_VALUE", "Value must be under 999.999 for grout codes.");
						}
					}
				}
				else if (MACP_Code == "VR" || MACP_Code == "VC")
				{
					// Remainder by 1 leaves only the fractional part. For example, 12.5 gives 0.5
					// and an error, while 12.0 gives 0 and passes.
					if (Value_1st_Dimension % divideBy != 0)
					{
						output.AddError("MACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be integer for VR or VC codes.");
					}
				}
				else
				{
					// For other codes the limit is narrowed only for imperial inspections. Values
					// above 9999.999 fall outside this range check and are left to the field
					// table's maximum.
					if (Inspection.IsImperial)
					{
						if (Value_1st_Dimension > 999.999M && Value_1st_Dimension <= 9999.999M)
						{
							output.AddError("MACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(), "INVALID_VALUE", "Value must be under 999.999 when inspection uses imperial units.");
						}

						if (Value_2nd_Dimension != null)
						{
							if (Value_2nd_Dimension > 999.999M && Value_2nd_Dimension <= 9999.999M)
							{
								output.AddError("MACP_Conditions", ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(), "INVALID_VALUE", "Value must be under 999.999 when inspection uses imperial units.");
							}
						}
					}
				}
			}

			// Components B and C must carry neither a step nor a continuous marker. The exact
			// comparison relies on the component code having been uppercased.
			if (MH_Component_ID == "B" || MH_Component_ID == "C")
			{
				if (Step == true)
				{
					output.AddError("MACP_Conditions", ConditionID, "Step", Step.ToString(), "INVALID_VALUE", "Step must be 0 when MH_Component_ID is 'B' or 'C'.");
				}

				if (Continuous != null)
				{
					output.AddError("MACP_Conditions", ConditionID, "Continuous", Continuous.ToString(), "INVALID_VALUE", "Continuous must not be present when MH_Component_ID is 'B' or 'C'.");
				}
			}
		}
	}
}
