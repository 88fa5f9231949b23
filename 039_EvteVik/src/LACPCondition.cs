/*
 * Holds one LACP condition record and plugs its code into the shared Condition pipeline.
 * NormalizeCodes upper-cases the code, and the code is then used as a key into the
 * PACPGradeCalculation table for grading and into the PACPCode table for code-specific checks.
 * RunAdditionalValidations adds dimension and pipe-use rules that depend on the code and on the
 * parent Inspection. Problems are reported by adding entries to the ValidationOutput passed in,
 * tagged with "LACP_Conditions" and this ConditionID, instead of being thrown, and an unknown code
 * is skipped without an error. The static Fields list separately declares every column's names,
 * type, required mode and allowed range, length, pattern or value set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    /// <summary>
    /// ConditionID, Inspection and the two dimension values are used here but not declared, so they
    /// come from the Condition base.
    /// </summary>
    public class LACPCondition : Condition
    {
        #region Properties

        /// <summary>
        /// The attributes name the column header and mark the value as required, yet every method
        /// below still accepts a null code, either by returning early or by substituting an empty
        /// string.
        /// </summary>
        [NassHeader("LACP_Code"), Required(Required.Always)]
        public string LACP_Code { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Fixed tag for this condition family, returned whatever the code holds.
        /// </summary>
        public override string Prefix()
        {
            return "LACP";
        }

        public override string Code()
        {
            // A null code becomes an empty string, so callers always get a non-null value.
            return LACP_Code ?? "";
        }

        public override void NormalizeCodes()
        {
            // Base normalization runs first, then this class normalizes its own column.
            base.NormalizeCodes();
            // For example "vr" becomes "VR", while a null code stays null through the ?. operator.
            // The upper-case form matters because RunAdditionalValidations compares against exact
            // strings such as "VR" and the "G" prefix, and CalculateSeparateGrades uses the code
            // as a key without converting it.
            LACP_Code = LACP_Code?.ToUpper();
        }

        /// <summary>
        /// Finds the grade calculator registered for this code and lets it write grades onto this
        /// condition; a null code returns before the lookup.
        /// </summary>
        public override void CalculateSeparateGrades()
        {
            if(LACP_Code == null) return;
            try {
                // The key is used exactly as stored, with no ToUpper, so whether it matches
                // depends on the form NormalizeCodes left it in. A missing key throws
                // KeyNotFoundException, which is caught, so the condition is simply left without
                // grades.
                PACPGradeCalculation.All[LACP_Code].CalculateGradesFor(this);
            } catch(KeyNotFoundException) { }
        }

        public override void RunCodeSpecificValidations(ValidationOutput output)
        {
            // The base checks run first and still run when the code is null, because the null
            // return comes after them.
            base.RunCodeSpecificValidations(output);
            if(LACP_Code == null) return;
            try {
                // This lookup upper-cases the key itself, so it matches even if NormalizeCodes has
                // not run. The table name and ConditionID let the code's rule attribute its errors
                // to this row, and a code absent from PACPCode.All produces no error here.
                PACPCode.All[LACP_Code.ToUpper()].Validate(this, "LACP_Conditions", output, ConditionID);
            } catch(KeyNotFoundException) { }
        }

        /// <summary>
        /// Adds rules that need both the code and the parent Inspection: limits on the two
        /// dimensions that depend on the code and the unit system, and a check that certain codes
        /// only appear on pressure pipes.
        /// </summary>
        public override void RunAdditionalValidations(ValidationOutput output)
        {
            // MAX / 1000M evaluates to the decimal 999.999, the largest value with six digits of
            // which three are decimals. A MULTIPLE of 1 turns the modulo test below into an
            // integer test.
            int MULTIPLE = 1, MAX = 999999; // Maximums are based on fixed decimal precision.
            // Without a code or an Inspection, neither the unit system nor the pipe use can be
            // read, so no check in this method runs.
            if(LACP_Code == null || Inspection == null) return;
            // The second dimension is checked only inside this block, so when the first dimension
            // is null the second escapes the grout and imperial limits.
            if(Value_1st_Dimension != null) { 
                // The branches are exclusive and ordered. A code starting with "G" gets the grout
                // limit whatever the unit system, VR and VC get only the integer test, and only
                // the remaining codes on imperial inspections get the imperial limit.
                if(LACP_Code.StartsWith("G")) {
                    // The comparison is strict: 1000 fails, while 999.999 itself passes.
                    if(Value_1st_Dimension > MAX / 1000M) output.AddError(
                        "LACP_Conditions", ConditionID, "Value_1st_Dimension", $"{Value_1st_Dimension}", 
                        "INVALID_VALUE", "Value must be under 999.999 for grout codes."
                    );
                    // Null is tested explicitly because the second dimension may be absent even
                    // when the first is present.
                    if(Value_2nd_Dimension != null && Value_2nd_Dimension > MAX / 1000M) output.AddError(
                        "LACP_Conditions", ConditionID, "Value_2nd_Dimension", $"{Value_2nd_Dimension}", 
                        "INVALID_VALUE", "Value must be under 999.999 for grout codes."
                    );
                } else if(LACP_Code == "VR" || LACP_Code == "VC") {
                    // The decimal remainder by 1 is the fractional part. For example 12.5 % 1 is
                    // 0.5 and fails, while 12.000 % 1 is 0 and passes.
                    if(Value_1st_Dimension % MULTIPLE != 0M) output.AddError(
                        "LACP_Conditions", ConditionID, "Value_1st_Dimension", $"{Value_1st_Dimension}", 
                        "INVALID_VALUE", "Value must be integer for VR or VC codes."
                    );
                } else if(Inspection.IsImperial) {
                    // The upper bound 9999999M / 1000M is 9999.999, the same maximum Fields
                    // declares for both dimension columns, so this error covers only values
                    // between 999.999 and 9999.999. For example 1500 fails here, while 12000 is
                    // not reported by this check.
                    if(Value_1st_Dimension > MAX / 1000M && Value_1st_Dimension <= 9999999M / 1000M) output.AddError(
                        "LACP_Conditions", ConditionID, "Value_1st_Dimension", $"{Value_1st_Dimension}", 
                        "INVALID_VALUE", "Value must be under 999.999 when inspection uses imperial units."
                    );
                    // Same band test applied to the second dimension, and only when it has a
                    // value.
                    if(Value_2nd_Dimension != null && Value_2nd_Dimension > MAX / 1000M && Value_2nd_Dimension <= 9999999M / 1000M) output.AddError(
                        "LACP_Conditions", ConditionID, "Value_2nd_Dimension", $"{Value_2nd_Dimension}", 
                        "INVALID_VALUE", "Value must be under 999.999 when inspection uses imperial units."
                    );
                }
            }
            // This runs even when the first dimension is null. A Pipe_Use that is null or anything
            // other than FM or PP fails both inequalities, so any code in
            // Constants.CodesOnlyForPressurePipes then gets an error. With Pipe_Use "PP" the same
            // code is accepted.
            if(
                Inspection.Pipe_Use != "FM" && // Only FM and PP pipes.
                Inspection.Pipe_Use != "PP" && 
                Constants.CodesOnlyForPressurePipes.Contains(LACP_Code)
            ) output.AddError(
                "LACP_Conditions", ConditionID, "LACP_Code", LACP_Code, 
                "INVALID_VALUE", $"LACP_Code code {LACP_Code} is not compatible with Pipe_Use {Inspection.Pipe_Use}."
            );
        }

        #endregion

        #region Fields

        /// <summary>
        /// Column schema for LACP condition rows. Each entry gives the database name, a Spanish
        /// misName, a French uiName, the type, the required mode and any bounds. Decimal maxima are
        /// written as divisions: 9999999M / 1000M is 9999.999 and Counter's 999999999M / 1000M is
        /// 999999.999, each with 3 fractional digits. LACP_Code is limited to PACPCode.AllKeys, the
        /// same table RunCodeSpecificValidations reads. Clock values run from 1 to 12, Grade from 0
        /// to 5 and Value_Percent from 0 to 100. Remarks' 255 is passed by position and binds to
        /// the parameter after mode.
        /// </summary>
        public readonly static List<ValidationField> Fields = new List<ValidationField> {
            // PACP field range comments denote more restrictions, enforced by the validator at other places.
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "ConditionID",                                                                           // 16
                misName: "ConditionID",                                                                          // 16
                uiName: "ConditionID",                                                                           // ConditionID
                type: FieldType.Guid,                                                                            // Guid
                mode: Required.Always
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "InspectionID",                                                                          // 16
                misName: "InspectionID",                                                                         // 16
                uiName: "InspectionID",                                                                          // InspectionID
                type: FieldType.Guid,                                                                            // Guid
                mode: Required.Always
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Distance",                                                                              // Distance
                misName: "Distancia",                                                                            // Distancia
                uiName: "Distance",                                                                              // Distance
                type: FieldType.Decimal,                                                                         // REAL (INT in 4.6)
                mode: Required.Always,
                minimum: 0,                                                                                      // >= 0
                maximum: 9999999M / 1000M,                                                                       // 7 digits + 3 precision (INT in 4.6)
                fractionalDigits: 3
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Counter",                                                                               // Counter
                misName: "Contador",                                                                             // Contador
                uiName: "Compteur",                                                                              // Compteur
                type: FieldType.Decimal,                                                                         // REAL (INT in 4.6)
                mode: Required.Optional,
                minimum: 0,                                                                                      // >= 0
                maximum: 999999999M / 1000M,                                                                     // 9 digits + 3 precision
                fractionalDigits: 3
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "LACP_Code",                                                                             // LACP_Code
                misName: "Código_LACP",                                                                          // Código_LACP
                uiName: "Code LACP",                                                                             // Code LACP
                type: FieldType.String,                                                                          // VARCHAR(12)
                mode: Required.Always,
                values: PACPCode.AllKeys                                                                         // all known LACP codes
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Continuous",                                                                            // Continuous
                misName: "Continuo",                                                                             // Continuo
                uiName: "Défaut continu",                                                                        // Défaut continu
                type: FieldType.String,                                                                          // VARCHAR(40)
                mode: Required.Optional,
                regex: Constants.ContinuousDefectRegex
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Value_1st_Dimension",                                                                   // Value_1st_Dimension
                misName: "Valor_1a_Dimensión",                                                                   // Valor_1a_Dimensión
                uiName: "Mesure - Dimensions, 1re",                                                              // Mesure - Dimensions, 1re
                type: FieldType.Decimal,                                                                         // REAL (INT in 4.6)
                mode: Required.Optional,
                minimum: 0,                                                                                      // >= 0
                maximum: 9999999M / 1000M,                                                                       // 7 digits + 3 precision (INT in 4.6)
                fractionalDigits: 3
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Value_2nd_Dimension",                                                                   // Value_2nd_Dimension
                misName: "Valor_2a_Dimensión",                                                                   // Valor_2a_Dimensión
                uiName: "Mesure - Dimensions, 2e",                                                               // Mesure - Dimensions, 2e
                type: FieldType.Decimal,                                                                         // REAL (INT in 4.6)
                mode: Required.Optional,
                minimum: 0,                                                                                      // >= 0
                maximum: 9999999M / 1000M,                                                                       // 7 digits + 3 precision (INT in 4.6)
                fractionalDigits: 3
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Value_Percent",                                                                         // Value_Percent
                misName: "Valor_Porcentaje",                                                                     // Valor_Porcentaje
                uiName: "Mesure - %",                                                                            // Mesure - %
                type: FieldType.Decimal,                                                                         // REAL (INT in 4.6)
                mode: Required.Optional,
                minimum: 0,                                                                                      // >= 0
                maximum: 100,                                                                                    // <= 100
                fractionalDigits: 3
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Joint",                                                                                 // Joint
                misName: "Junta",                                                                                // Junta
                uiName: "Joint",                                                                                 // Joint
                type: FieldType.Boolean,                                                                         // BIT
                mode: Required.Optional
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Clock_At_From",                                                                         // Clock_At_From
                misName: "Ubicación_a_la_/_Desde",                                                               // Ubicación_a_la_/_Desde
                uiName: "Référence horaire À/De",                                                                // Référence horaire À/De
                type: FieldType.Int,                                                                             // INT
                mode: Required.Optional,
                minimum: 1,                                                                                      // >= 1
                maximum: 12                                                                                      // <= 12
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Clock_To",                                                                              // Clock_To
                misName: "Ubicación_Hasta",                                                                      // Ubicación_Hasta
                uiName: "Référence horaire À",                                                                   // Référence horaire À
                type: FieldType.Int,                                                                             // INT
                mode: Required.Optional,
                minimum: 1,                                                                                      // >= 1
                maximum: 12                                                                                      // <= 12
            ),
            new ValidationField(                                                                                 // 1 - 2.0
                dbName: "Remarks",                                                                               // Remarks
                misName: "Observaciones",                                                                        // Observaciones
                uiName: "Remarques",                                                                             // Remarques
                type: FieldType.String,                                                                          // VARCHAR
                mode: Required.Optional,
                255                                                                                              // max length
            ),
            new ValidationField(                                                                                 // 2.0 (not used by ValvaRia Forms)
                dbName: "VCR_Time",                                                                              // VCR_Time
                misName: "Tiempo_Video",                                                                         // Tiempo_Video
                uiName: "Temps vidéo",                                                                           // Temps vidéo
                type: FieldType.String,                                                                          // VARCHAR(12)
                mode: Required.Optional,
                regex: Constants.VCRTimeRegex                                                                    // hh:mm:ss:ff
            ),
            new ValidationField(                                                                                 // 2.0 (not used by ValvaRia Forms)
                dbName: "Grade",                                                                                 // Grade
                misName: "Calificación",                                                                         // Calificación
                uiName: "Niveau",                                                                                // Niveau
                type: FieldType.Int,                                                                             // INT
                mode: Required.Optional,
                minimum: 0,                                                                                      // >= 0
                maximum: 5                                                                                       // <= 5
            ),
        };

        #endregion

    }
}
