/*
 * Defines the validation schema for LACP inspection records and the checks specific to them. The
 * static Fields list declares each column with three name strings, a value type, whether it is
 * required, and any limits such as maximum length, numeric range, decimal places, an allowed code
 * list, dependent columns or a custom rule. RunAdditionalValidations adds a requirement that
 * depends on the inspection status, reading the raw JSON object and writing errors into the
 * ValidationOutput it is given. It reads Inspection_Status and InspectionID from the Inspection
 * base, so both need their values before it runs, because the status decides whether the extra
 * checks happen at all.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// LACP variant of Inspection, supplying its own field schema, prefix, size value and
    /// status-dependent checks.
    /// </summary>
    public class LACPInspection : Inspection
    {
        /// <summary>
        /// Columns that Fields marks Required.No but that become mandatory when Inspection_Status
        /// is "CI"; RunAdditionalValidations walks this list in order, so each missing column
        /// yields its own error.
        /// </summary>
        public static readonly List<string> AdditionalMandatoryFieldsBasedOnStatus = new List<string> { "Pipe_Use", "Size", "Material" };
        /// <summary>
        /// Each entry passes an English-style column name, then what read as Spanish and French
        /// labels for the same column (Year_Renewed and Vertical_Datum pass an empty second label).
        /// Year fields are bounded 1000 to 9999, so only four-digit years fit. Decimal lengths and
        /// distances allow at most three decimal places, and Rim_Invert is also capped at 999.999.
        /// Northing, Easting and Coordinate_System each list the other two as dependencies, and
        /// Elevation and Vertical_Datum list each other, forming two linked groups.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField> {
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Long, Required.Yes),
            new ValidationField("PACPInspectionID", "PACPInspectionID", "PACPInspectionID", FieldType.Long, Required.No),
            new ValidationField("Surveyed_By", "Inspeccionado_Por", "Inspecté par", FieldType.String, Required.Yes, maxLength: 64),
            new ValidationField("Certificate_Number", "No._Certificado", "Numéro de certificat", FieldType.String, Required.Yes, maxLength: 64),
            new ValidationField("Reviewed_By", "Revisado Por", "Vérifié par", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Reviewer_Certificate_Number", "Numero de certificado de la persona que reviso", "Numéro de certificat du vérificateur", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Owner", "Propietario_o_Dueño", "Propriétaire", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Customer", "Cliente", "Client", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("PO_Number", "No._Orden", "Numéro du bon de commande", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Work_Order_Number", "No._Orden_Trabajo", "Numéro du bon de travail", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Media_Label", "Etiqueta_Video", "Numéro du média", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Project", "Proyecto", "Projet", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Inspection_Date", "Fecha", "Date", FieldType.Date, Required.Yes),
            new ValidationField("Inspection_Time", "Hora", "Heure", FieldType.Time, Required.No),
            new ValidationField("Sheet_Number", "No._Página", "Numéro de feuille", FieldType.Integer, Required.No, minValue: 0),
            new ValidationField("Weather", "Estado_del_Tiempo", "Conditions météorologiques", FieldType.String, Required.No, validValues: Constants.WeatherCodes),
            new ValidationField("PreCleaning", "Limpieza_Previa", "Nettoyage", FieldType.String, Required.No, validValues: Constants.LACPPreCleaningCodes),
            new ValidationField("Date_Cleaned", "Fecha_Limpieza", "Date de nettoyage", FieldType.Date, Required.No),
            new ValidationField("Purpose_of_Survey", "Objetivo", "But de l'inspection", FieldType.String, Required.No, validValues: Constants.PurposeOfSurveyCodes),
            new ValidationField("Direction", "Dirección", "Sens de l'inspection", FieldType.String, Required.Yes, validValues: Constants.SurveyDirectionCodes),
            new ValidationField("Inspection_Technology_Used_CCTV", "Tecnología CCTV Utilizada en la inspección", "Technologie d'inspection utilisée - Inspection télévisée par caméra autotractée", FieldType.Boolean, Required.No),
            new ValidationField("Inspection_Technology_Used_Laser", "Tecnología Laser Utilizada en la inspección", "Technologie d'inspection utilisée - Laser", FieldType.Boolean, Required.No),
            new ValidationField("Inspection_Technology_Used_Sonar", "Tecnología  Sonar Utilizada en la inspección", "Technologie d'inspection utilisée - Sonar", FieldType.Boolean, Required.No),
            new ValidationField("Inspection_Technology_Used_Sidewall", "Tecnología Pared Lateral Utilizada en la inspección", "Technologie d'inspection utilisée - Numérisation par balayage des parois", FieldType.Boolean, Required.No),
            new ValidationField("Inspection_Technology_Used_Zoom", "Tecnología Zoom Utilizada en la inspección", "Technologie d'inspection utilisée - Caméra à téléobjectif (zoom)", FieldType.Boolean, Required.No),
            new ValidationField("Inspection_Technology_Used_Other", "Tecnología CCTV Utilizada en la inspección", "Technologie d'inspection utilisée - Autre", FieldType.Boolean, Required.No),
            new ValidationField("Inspection_Status", "Estado de la inspección", "Statut de l'inspection", FieldType.String, Required.Yes, validValues: Constants.PACPLACPInspectionStatusCodes),
            new ValidationField("Consequence_Of_Failure", "consecuencia de fallo", "Conséquence de défaillance", FieldType.String, Required.No, maxLength: 4),
            new ValidationField("Pressure_Value", "Valor_Presión", "Pression d'essai", FieldType.Decimal, Required.No, minValue: 0, maxDecimalPlaces: 3),
            new ValidationField("Drainage_Area", "Área_de_Drenaje", "Bassin de drainage", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Pipe_Segment_Reference", "No._Referencia_de_Segmento", "Numéro de la section de conduite", FieldType.String, Required.No, maxLength: 64),
            new ValidationField("Lateral_Segment_Reference", "No._Referencia_Acometida", "Numéro de la section de branchement", FieldType.String, Required.Yes, maxLength: 64),
            new ValidationField("Street", "Calle", "Rue", FieldType.String, Required.Yes, maxLength: 64),
            new ValidationField("City", "Ciudad", "Municipalité", FieldType.String, Required.Yes, maxLength: 64),
            new ValidationField("Location_Code", "Código_de_Ubicación", "Localisation", FieldType.String, Required.No, validValues: Constants.LocationCodes),
            new ValidationField("Location_Details", "Detalles_de_Ubicación", "Détails supplémentaires sur la localisation", FieldType.String, Required.No, maxLength: 255),
            new ValidationField("Pipe_Use", "Uso", "Type d'égout", FieldType.String, Required.No, validValues: Constants.PipeUseCodes, customValidation: new CustomValidation(o => !o.Has("Shape") || o.Has("Width") || o.Value<string>("Shape")?.ToUpper() == "C", "MISSING_REQUIRED_VALUE", "is required when Shape is not circular")),
            new ValidationField("Size", "Tamaño", "Dimension", FieldType.Integer, Required.No, minValue: 0),
            new ValidationField("Material", "Material", "Matériau", FieldType.String, Required.No, validValues: Constants.LACPMaterialCodes),
            new ValidationField("Lining_Method", "Revestimiento", "Type de revêtement", FieldType.String, Required.No, validValues: Constants.LACPLiningMethodCodes),
            new ValidationField("Total_Length", "Longitud_Total", "Longueur totale", FieldType.Decimal, Required.No, minValue: 0, maxDecimalPlaces: 3),
            new ValidationField("Length_Surveyed", "Longitud_Inspeccionada", "Longueur inspectée", FieldType.Decimal, Required.No, minValue: 0, maxDecimalPlaces: 3),
            new ValidationField("Year_Constructed", "Año_Construcción", "Année de construction", FieldType.Integer, Required.No, minValue: 1000, maxValue: 9999),
            new ValidationField("Year_Renewed", "", "Année de réfection", FieldType.Integer, Required.No, minValue: 1000, maxValue: 9999),
            new ValidationField("Property_Line", "Límite_Propiedad", "Limite de propriété", FieldType.Decimal, Required.No, minValue: 0, maxDecimalPlaces: 3),
            new ValidationField("Access_Point", "Estructura_Limpieza", "Numéro du point d'accès", FieldType.String, Required.No, maxLength: 25),
            new ValidationField("Tap_Location", "Ubicación_Conexión", "Localisation du raccordement", FieldType.Decimal, Required.No, minValue: 0, maxDecimalPlaces: 3),
            new ValidationField("Rim_Invert", "Estructura_Limpieza_a_Solera", "Distance cadre/radier", FieldType.Decimal, Required.No, minValue: 0, maxValue: 999.999m, maxDecimalPlaces: 3),
            new ValidationField("Access_Point_Northing", "Latitud", "Ordonnée du point d'accès", FieldType.String, Required.No, maxLength: 50, dependencies: new string[] { "Access_Point_Easting", "Coordinate_System" }),
            new ValidationField("Access_Point_Easting", "Longitud", "Abscisse du point d'accès", FieldType.String, Required.No, maxLength: 50, dependencies: new string[] { "Access_Point_Northing", "Coordinate_System" }),
            new ValidationField("Access_Point_Elevation", "Elevación", "Élévation du point d'accès", FieldType.String, Required.No, maxLength: 50, dependencies: new string[] { "Vertical_Datum" }),
            new ValidationField("Coordinate_System", "Sistema_de_Coordenadas", "Système de coordonnées", FieldType.String, Required.No, maxLength: 50, dependencies: new string[] { "Access_Point_Northing", "Access_Point_Easting" }),
            new ValidationField("Vertical_Datum", "", "Niveau de référence", FieldType.String, Required.No, maxLength: 50, dependencies: new string[] { "Access_Point_Elevation" }),
            new ValidationField("GPS_Accuracy", "Precisión_del_GPS", "Précision du GPS", FieldType.String, Required.No, validValues: Constants.GPSAccuracyCodes),
            new ValidationField("Downstream_MH", "No._Pozo_Aguas_Abajo", "Numéro du regard aval", FieldType.String, Required.No, maxLength: 25),
            new ValidationField("Upstream_MH", "No._Pozo_Aguas_Arriba", "Numéro du regard amont", FieldType.String, Required.No, maxLength: 25),
            new ValidationField("StartManhole", "PozoInicio", "Regard de départ", FieldType.String, Required.No, validValues: Constants.LACPStartManholeCodes),
            new ValidationField("Additional_Info", "Información_Adicional", "Informations additionnelles", FieldType.String, Required.No, maxLength: 255),
            new ValidationField("IsImperial", "IsImperial", "IsImpérial", FieldType.Boolean, Required.Yes),
            new ValidationField("Reverse_setup", "Dirección_Opuesta", "Reprise en sens inverse", FieldType.Long, Required.No),
        };

        /// <summary>
        /// Nullable so that an inspection without a size can be told apart from a size of zero.
        /// </summary>
        public int? Size;

        /// <summary>
        /// Returns Size, or 0 when Size is null, so callers of this override always get an int.
        /// </summary>
        public override int SizeForIntrusion() => Size.GetValueOrDefault();

        /// <summary>
        /// Fixed label "LACP" returned for every instance of this type.
        /// </summary>
        public override string Prefix() => "LACP";

        /// <summary>
        /// Receives the raw JSON object as well as this parsed instance, because the presence test
        /// is made on the JSON keys rather than on the parsed values.
        /// </summary>
        public override void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output)
        {
            // The string == here is an ordinal, case-sensitive comparison, so only the exact value
            // "CI" triggers the extra checks. With any other status, including null, nothing is
            // added to output.
            if (Inspection_Status == "CI") {
                foreach (string field in AdditionalMandatoryFieldsBasedOnStatus) {
                    // Has is applied to each column name. For example, with status "CI" and a JSON
                    // object that has Size and Material but no Pipe_Use, only Pipe_Use is
                    // reported.
                    if (!inspectionJson.Has(field)) {
                        // The reported value uses ?. so that a token missing from the JSON gives
                        // null instead of throwing. The error is filed under the
                        // "LACP_Inspections" table with this record's InspectionID, and the
                        // message appends the field name, as in "Size is required when
                        // Inspection_Status is CI.".
                        output.AddError("LACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "MISSING_REQUIRED_VALUE", field + " is required when Inspection_Status is CI.");
                    }
                }
            }
        }

        /// <summary>
        /// Adds no LACP-specific condition checks. Only the base class's checks run, through the
        /// call below.
        /// </summary>
        public override void RunConditionValidations(ValidationOutput output)
        {
            base.RunConditionValidations(output);
        }

    }

}
