/*
 * Describes one PACP condition row and how it is checked. The static Fields table lists each
 * column for row-level checks. The class methods handle the code itself. NormalizeCodes
 * upper-cases PACP_Code. CalculateSeparateGrades and RunCodeSpecificValidations look the code up
 * in the PACPGradeCalculation and PACPCode tables. RunAdditionalValidations adds checks between
 * fields: dimension limits that depend on the code or on the inspection's unit system, and
 * pressure-pipe-only codes. A null code, or a code missing from a lookup table, skips those steps
 * without reporting anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    public class PACPCondition : Condition
    {
        /// <summary>
        /// Column table for PACP condition rows. Each entry gives the column name with Spanish and
        /// French forms, its type and whether it is required. PACP_Code takes its allowed list from
        /// PACPCode.AllKeys, and Continuous and VCR_Time are given patterns from Constants.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("ConditionID", "ConditionID", "ConditionID", FieldType.Guid, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),

            new ValidationField("Distance", "Distancia", "Distance", FieldType.Decimal, Required.Always, null, 0.000M, 9999.999M, null, null, null, null, 3),
            new ValidationField("Counter", "Contador", "Compteur", FieldType.Decimal, Required.Optional, null, 0.000M, 999999.999M, null, null, null, null, 3),
            new ValidationField("PACP_Code", "Código_PACP", "Code PACP", FieldType.String, Required.Always, null, null, null, null, null, null, PACPCode.AllKeys, null),
            new ValidationField("Continuous", "Continuo", "Défaut continu", FieldType.String, Required.Optional, null, null, null, Constants.ContinuousDefectRegex, null, null, null, null),
            new ValidationField("Value_1st_Dimension", "Valor_1a_Dimensión", "Mesure - Dimensions, 1re", FieldType.Decimal, Required.Optional, null, 0.000M, 9999.999M, null, null, null, null, 3),
            new ValidationField("Value_2nd_Dimension", "Valor_2a_Dimensión", "Mesure - Dimensions, 2e", FieldType.Decimal, Required.Optional, null, 0.000M, 9999.999M, null, null, null, null, 3),
            new ValidationField("Value_Percent", "Valor_Porcentaje", "Mesure - %", FieldType.Decimal, Required.Optional, null, 0.000M, 100M, null, null, null, null, 3),
            new ValidationField("Joint", "Junta", "Joint", FieldType.Boolean, Required.Optional),
            new ValidationField("Clock_At_From", "Ubicación_a_la_/_Desde", "Référence horaire À/De", FieldType.Integer, Required.Optional, null, 1, 12),
            new ValidationField("Clock_To", "Ubicación_Hasta", "Référence horaire À", FieldType.Integer, Required.Optional, null, 1, 12),
            new ValidationField("Remarks", "Observaciones", "Remarques", FieldType.String, Required.Optional, 255),
            new ValidationField("VCR_Time", "Tiempo_Video", "Temps vidéo", FieldType.String, Required.Optional, null, null, null, Constants.VCRTimeRegex, null, null, null, null),
            new ValidationField("Grade", "Calificación", "Niveau", FieldType.Integer, Required.Optional, null, 0, 5)
        };

        /// <summary>
        /// A null code makes grading and code-specific checks return early, and Code() reports it
        /// as an empty string.
        /// </summary>
        public string PACP_Code;
        
        public override string Prefix()
        {
            return "PACP";
        }
        
        public override string Code()
        {
            return PACP_Code ?? "";
        }

        public override void NormalizeCodes()
        {
            base.NormalizeCodes();
            // The base class normalizes first. The null-conditional leaves a missing code null
            // instead of throwing.
            PACP_Code = PACP_Code?.ToUpper();
        }

        public override void CalculateSeparateGrades()
        {
            if (PACP_Code == null)
            {
                return;
            }

            try
            {
                // The lookup uses the code as stored, with no upper-casing here. A code with no
                // grade entry throws KeyNotFoundException, which is swallowed, so the condition
                // simply stays ungraded.
                PACPGradeCalculation.All[PACP_Code].CalculateGradesFor(this);
            }
            catch (KeyNotFoundException)
            {
            }
        }

        public override void RunCodeSpecificValidations(ValidationOutput output)
        {
            base.RunCodeSpecificValidations(output);

            if (PACP_Code == null)
            {
                return;
            }

            try
            {
                // Upper-casing here lets a lower-case code find its validator even if
                // NormalizeCodes was not called. Unknown codes are skipped, not reported.
                PACPCode.All[PACP_Code.ToUpper()].Validate(
                    this, "PACP_Conditions", output, ConditionID
                );
            }
            catch (KeyNotFoundException)
            {
            }
        }

        public override void RunAdditionalValidations(ValidationOutput output)
        {
            // Both are required because the pipe-use check below reads Inspection.Pipe_Use.
            if (PACP_Code == null || Inspection == null)
            {
                return;
            }

            if (Value_1st_Dimension != null)
            {
                // StartsWith is case-sensitive, so a lower-case grout code only matches after
                // normalization.
                if (PACP_Code.StartsWith("G"))
                {
                    if (Value_1st_Dimension > 999.999M)
                    {
                        output.AddError(
                            "PACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(),
                            "INVALID_VALUE", "Value must be under 999.999 for grout codes."
                        );
                    }

                    // The second dimension is only checked inside the first-dimension branch, so
                    // it goes unchecked when Value_1st_Dimension is null.
                    if (Value_2nd_Dimension != null && Value_2nd_Dimension > 999.999M)
                    {
                        output.AddError(
                            "PACP_Conditions", ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(),
                            "INVALID_VALUE", "Value must be under 999.999 for grout codes."
                        );
                    }
                }
                else if (PACP_Code == "VR" || PACP_Code == "VC")
                {
                    // Whole-number test: 12.5 % 1 is 0.5 and is reported, while 12.000 % 1 is 0
                    // and passes.
                    if (Value_1st_Dimension % 1 != 0)
                    {
                        output.AddError(
                            "PACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(),
                            "INVALID_VALUE", "Value must be integer for VR or VC codes."
                        );
                    }
                }
                else if (Inspection.IsImperial)
                {
                    // Only values in (999.999, 9999.999] are flagged. That upper bound matches the
                    // table's maximum, so for example 1500 is reported here.
                    if (Value_1st_Dimension > 999.999M && Value_1st_Dimension <= 9999.999M)
                    {
                        output.AddError(
                            "PACP_Conditions", ConditionID, "Value_1st_Dimension", Value_1st_Dimension.ToString(),
                            "INVALID_VALUE", "Value must be under 999.999 when inspection uses imperial units."
                        );
                    }

                    if (
                        Value_2nd_Dimension != null &&
                        Value_2nd_Dimension > 999.999M && Value_2nd_Dimension <= 9999.999M
                    )
                    {
                        output.AddError(
                            "PACP_Conditions", ConditionID, "Value_2nd_Dimension", Value_2nd_Dimension.ToString(),
                            "INVALID_VALUE", "Value must be under 999.999 when inspection uses imperial units."
                        );
                    }
                }
            }

            // This runs whatever the dimensions hold. A null Pipe_Use fails both comparisons, so
            // restricted codes are rejected then too.
            if (
                Inspection.Pipe_Use != "FM" && Inspection.Pipe_Use != "PP" &&
                Constants.CodesOnlyForPressurePipes.Contains(PACP_Code)
            )
            {
                output.AddError(
                    "PACP_Conditions", ConditionID, "PACP_Code", PACP_Code, "INVALID_VALUE",
                    "PACP_Code " + PACP_Code + " is not compatible with Pipe_Use " + Inspection.Pipe_Use + "."
                );
            }
        }
    }
}
