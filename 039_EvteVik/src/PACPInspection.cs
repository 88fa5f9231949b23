/*
 * Defines the PACP kind of inspection as a validation schema plus checks specific to that kind.
 * The static Fields list gives each column an English name, Spanish and French labels, a
 * FieldType, a Required setting and, for some columns, extra arguments such as numeric limits,
 * code lists, related field names or a CustomValidation predicate over the inspection's JObject.
 * RunAdditionalValidations looks at the raw JSON and, when Inspection_Status is CI, reports each
 * of four names that the JSON lacks. RunConditionValidations runs the base checks first and then
 * adds imperial-unit size limits on the typed Width and Height. It skips a field that already has
 * an error.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// Reads InspectionID, Inspection_Status and IsImperial without declaring them, so they come
    /// from Inspection.
    /// </summary>
    public class PACPInspection : Inspection
    {
        /// <summary>
        /// Names that become mandatory when Inspection_Status is CI. RunAdditionalValidations walks
        /// this list in order, so its errors come out in the order InspectionID, Height, Shape,
        /// Material.
        /// </summary>
        public static readonly List<string> AdditionalMandatoryFieldsBasedOnStatus = new List<string>(){
            "InspectionID",
            "Height",
            "Shape",
            "Material"
        };

        /// <summary>
        /// Each entry begins with the English column name, and the CustomValidation lambdas and
        /// related-field arrays refer to columns by that name. Each predicate returns true for an
        /// acceptable record. For Width, Shape "R" with no Width fails, Shape "c" passes because of
        /// ToUpper, and a record with no Shape passes. For Pipe_Use, status "ci" without Pipe_Use
        /// fails and status "SL" passes. MH_Coordinate_System passes when only Down_Northing is
        /// present. Casts such as (int?)null and (decimal)99999 fix the argument types, which
        /// decides the ValidationField constructor overload they bind to.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>()
        {
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.BIGINT, Required.Optional),
            new ValidationField("Surveyed_By", "Inspeccionado_Por", "Inspecté par", FieldType.NVARCHAR, Required.Once, 64),
            new ValidationField("Certificate_Number", "No._Certificado", "Numéro de certificat", FieldType.NVARCHAR, Required.Once, 64),
            new ValidationField("Reviewed_By", "", "Vérifié par", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Reviewer_Certificate_Number", "", "Numéro de certificat du vérificateur", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Owner", "Propietario_o_Dueño", "Propriétaire", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Customer", "Cliente", "Client", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("PO_Number", "No._Orden", "Numéro du bon de commande", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Work_Order_Number", "No._Orden_Trabajo", "Numéro du bon de travail", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Media_Label", "Etiqueta_Video", "Numéro du média", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Project", "Proyecto", "Projet", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Inspection_Date", "Fecha", "Date", FieldType.DATE, Required.Once),
            new ValidationField("Inspection_Time", "Hora", "Heure", FieldType.ISO8601TIME, Required.Optional),
            new ValidationField("Sheet_Number", "No._Página", "Numéro de feuille", FieldType.INTEGER, Required.Optional, (int?)null, 0m, null),
            new ValidationField("Weather", "Estado_del_Tiempo", "Conditions météorologiques", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.WeatherCodes),
            new ValidationField("PreCleaning", "Limpieza_Previa", "Nettoyage", FieldType.NVARCHAR, Required.Once, null, null, null, null, null, null, Constants.PACPPreCleaningCodes),
            new ValidationField("Date_Cleaned", "Fecha_Limpieza", "Date de nettoyage", FieldType.DATE, Required.Optional),
            new ValidationField("Flow_Control", "Control_de_Flujo", "Contrôle des débits", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.PACPFlowControlCodes),
            new ValidationField("Purpose_of_Survey", "Objetivo", "But de l'inspection", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.PurposeOfSurveyCodes),
            new ValidationField("Direction", "Dirección", "Sens de l'inspection", FieldType.NVARCHAR, Required.Once, null, null, null, null, null, null, Constants.SurveyDirectionCodes),
            new ValidationField("Inspection_Technology_Used_CCTV", "", "Technologie d'inspection utilisée - Inspection télévisée par caméra autotractée", FieldType.BIT, Required.Optional),
            new ValidationField("Inspection_Technology_Used_Laser", "", "Technologie d'inspection utilisée - Laser", FieldType.BIT, Required.Optional),
            new ValidationField("Inspection_Technology_Used_Sonar", "", "Technologie d'inspection utilisée - Sonar", FieldType.BIT, Required.Optional),
            new ValidationField("Inspection_Technology_Used_Sidewall", "", "Technologie d'inspection utilisée - Numérisation par balayage des parois", FieldType.BIT, Required.Optional),
            new ValidationField("Inspection_Technology_Used_Zoom", "", "Technologie d'inspection utilisée - Caméra à téléobjectif (zoom)", FieldType.BIT, Required.Optional),
            new ValidationField("Inspection_Technology_Used_Other", "", "Technologie d'inspection utilisée - Autre", FieldType.BIT, Required.Optional),
            new ValidationField("Inspection_Status", "", "Statut de l'inspection", FieldType.NVARCHAR, Required.Once, null, null, null, null, null, null, Constants.PACPLACPInspectionStatusCodes),
            new ValidationField("Consequence_Of_Failure", "", "Conséquence de défaillance", FieldType.NVARCHAR, Required.Optional, 4),
            new ValidationField("Pressure_Value", "Valor_Presión", "Pression d'essai", FieldType.DECIMAL, Required.Optional, null, 0m, null, null, null, null, null, 3),
            new ValidationField("Drainage_Area", "Área_de_Drenaje", "Bassin de drainage", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Pipe_Segment_Reference", "No._Referencia_de_Segmento", "Numéro de la section de conduite", FieldType.NVARCHAR, Required.Optional, 64),
            new ValidationField("Street", "Calle", "Rue", FieldType.NVARCHAR, Required.Once, 64),
            new ValidationField("City", "Ciudad", "Municipalité", FieldType.NVARCHAR, Required.Once, 64),
            new ValidationField("Location_Code", "Código_de_Ubicación", "Localisation", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.LocationCodes),
            new ValidationField("Location_Details", "Detalles_de_Ubicación", "Détails supplémentaires sur la localisation", FieldType.NVARCHAR, Required.Optional, 255),
            new ValidationField("Pipe_Use", "Uso", "Type d'égout", FieldType.NVARCHAR, Required.Optional, null, null, null, null, new CustomValidation(o => o.Has("Pipe_Use") || !o.Has("Inspection_Status") || o.Value<string>("Inspection_Status")?.ToUpper() != "CI", "MISSING_REQUIRED_VALUE", "is required when " + "Inspection_Status" + " is CI"), null, Constants.PipeUseCodes),
            new ValidationField("Height", "Altura", "Hauteur (diamètre)", FieldType.INTEGER, Required.Optional, null, 0m, (decimal)99999),
            new ValidationField("Width", "Anchura", "Largeur", FieldType.INTEGER, Required.Optional, null, 0m, (decimal)99999, null, new CustomValidation(o => !o.Has("Shape") || o.Has("Width") || o.Value<string>("Shape")?.ToUpper() == "C", "MISSING_REQUIRED_VALUE", "is required when " + "Shape" + " is not circular")),
            new ValidationField("Shape", "Perfil", "Forme", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.PipeShapeCodes),
            new ValidationField("Material", "Material", "Matériau", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.PACPMaterialCodes),
            new ValidationField("Lining_Method", "Revestimiento", "Type de revêtement", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.PACPLiningMethodCodes),
            new ValidationField("Coating_Method", "", "Type d'enduit", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.PACPCoatingMethodCodes),
            new ValidationField("Pipe_Joint_Length", "Longitud_Entre_Juntas", "Longueur de tuyau", FieldType.DECIMAL, Required.Optional, null, 0m, 999.999m, null, null, null, null, 3),
            new ValidationField("Total_Length", "Longitud_Total", "Longueur totale", FieldType.DECIMAL, Required.Optional, null, 0m, 9999.999m, null, null, null, null, 3),
            new ValidationField("Length_Surveyed", "Longitud_Inspeccionada", "Longueur inspectée", FieldType.DECIMAL, Required.Optional, null, 0m, 9999.999m, null, null, null, null, 3),
            new ValidationField("Year_Constructed", "Año_Construcción", "Année de construction", FieldType.INTEGER, Required.Optional, null, 1000, 9999),
            new ValidationField("Year_Renewed", "Año_Rehabilitación", "Année de réfection", FieldType.INTEGER, Required.Optional, null, 1000, 9999),
            new ValidationField("Upstream_MH_Number", "No._Pozo_Aguas_Arriba", "Numéro du regard amont", FieldType.NVARCHAR, Required.Once, 25),
            new ValidationField("Up_Rim_to_Invert", "Dist._Marco_Solera_A._Arriba", "Distance cadre / radier (regard amont)", FieldType.DECIMAL, Required.Optional, null, 0m, 999.999m, null, null, null, null, 3),
            new ValidationField("Up_Rim_to_Grade", "Dist._Marco_Suelo_A._Arriba", "Distance cadre / niveau du sol (regard amont)", FieldType.DECIMAL, Required.Optional, null, null, 999.999m, null, null, null, null, 3),
            new ValidationField("Up_Grade_to_Invert", "Dist._Suelo_Solera_A._Arriba", "Distance niveau du sol / radier (regard amont)", FieldType.DECIMAL, Required.Optional, null, 0m, 999.999m, null, null, null, null, 3),
            new ValidationField("Up_Northing", "Latitud", "Ordonnée du regard amont", FieldType.NVARCHAR, Required.Optional, 50, null, null, null, null, new string[]{"Up_Easting"}),
            new ValidationField("Up_Easting", "Longitud", "Abscisse du regard amont", FieldType.NVARCHAR, Required.Optional, 50, null, null, null, null, new string[]{"Up_Northing"}),
            new ValidationField("Up_Elevation", "Elevación", "Élévation du regard amont", FieldType.NVARCHAR, Required.Optional, 50),
            new ValidationField("Downstream_MH_Number", "No._Pozo_Aguas_Abajo", "Numéro du regard aval", FieldType.NVARCHAR, Required.Once, 25),
            new ValidationField("Down_Rim_to_Invert", "Dist._Marco_Solera_A._Abajo", "Distance cadre / radier (regard aval)", FieldType.DECIMAL, Required.Optional, null, 0m, 999.999m, null, null, null, null, 3),
            new ValidationField("Down_Rim_to_Grade", "Dist._Marco_Suelo_A._Abajo", "Distance cadre / niveau du sol (regard aval)", FieldType.DECIMAL, Required.Optional, null, null, 999.999m, null, null, null, null, 3),
            new ValidationField("Down_Grade_to_Invert", "Dist._Suelo_Solera_A._Abajo", "Distance niveau du sol / radier (regard aval)", FieldType.DECIMAL, Required.Optional, null, 0m, 999.999m, null, null, null, null, 3),
            new ValidationField("Down_Northing", "Latitud", "Ordonnée du regard aval", FieldType.NVARCHAR, Required.Optional, 50, null, null, null, null, new string[]{"Down_Easting"}),
            new ValidationField("Down_Easting", "Longitud", "Abscisse du regard aval", FieldType.NVARCHAR, Required.Optional, 50, null, null, null, null, new string[]{"Down_Northing"}),
            new ValidationField("Down_Elevation", "Elevación", "Élévation du regard aval", FieldType.NVARCHAR, Required.Optional, 50),
            new ValidationField("MH_Coordinate_System", "Sistema_de_Coordenadas", "Système de coordonnées (plan horizontal)", FieldType.NVARCHAR, Required.Optional, 50, null, null, null, new CustomValidation(o => !o.Has("MH_Coordinate_System") || o.Has("Up_Northing") || o.Has("Down_Northing"), "MISSING_REQUIRED_VALUE", "presence requires either Up_Northing or Down_Northing"), new string[]{"Up_Northing", "Up_Easting", "Down_Northing", "Down_Easting"}),
            new ValidationField("Vertical_Datum", "", "Niveau de référence du regard (élévation)", FieldType.NVARCHAR, Required.Optional, 50, null, null, null, new CustomValidation(o => !o.Has("Vertical_Datum") || o.Has("Up_Elevation") || o.Has("Down_Elevation"), "MISSING_REQUIRED_VALUE", "presence requires either Up_Elevation or Down_Elevation"), new string[]{"Up_Elevation", "Down_Elevation"}),
            new ValidationField("GPS_Accuracy", "Precisión_del_GPS", "Précision du GPS", FieldType.NVARCHAR, Required.Optional, null, null, null, null, null, null, Constants.GPSAccuracyCodes),
            new ValidationField("Additional_Info", "Información_Adicional", "Informations additionnelles", FieldType.NVARCHAR, Required.Optional, 255),
            new ValidationField("Reverse_setup", "Dirección_Opuesta", "Reprise en sens inverse", FieldType.BIGINT, Required.Optional),
            new ValidationField("IsImperial", "Unidades_Inglesas", "Unités impériales", FieldType.BIT, Required.Optional),
        };

        /// <summary>
        /// Typed Height. SizeForIntrusion returns it, and RunConditionValidations caps it at 999
        /// for imperial records. A null Height counts as 0 in SizeForIntrusion and never exceeds
        /// 999 in the lifted comparison.
        /// </summary>
        public int? Height;
        /// <summary>
        /// Typed Width. RunConditionValidations is its only reader, and there a null Width never
        /// triggers the imperial limit.
        /// </summary>
        public int? Width;

        /// <summary>
        /// The intrusion size comes from Height alone and ignores Width. A pipe with Height 300 and
        /// Width 600 reports 300.
        /// </summary>
        public override int SizeForIntrusion()
        {
            // GetValueOrDefault turns a missing Height into 0 instead of throwing.
            return Height.GetValueOrDefault();
        }

        /// <summary>
        /// Returns the fixed tag "PACP" for this inspection kind.
        /// </summary>
        public override string Prefix()
        {
            return "PACP";
        }

        /// <summary>
        /// Checks presence in the raw JSON through inspectionJson.Has rather than in typed
        /// properties. Each missing name adds one MISSING_REQUIRED_VALUE error under entity
        /// PACP_Inspections, keyed by this InspectionID and the field name.
        /// </summary>
        public override void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output)
        {
            // String equality here is ordinal and case-sensitive, so only the exact value CI
            // enables these checks. Any other status, including null, adds nothing.
            if (Inspection_Status == "CI")
            {
                // Status CI with JSON holding only InspectionID and Shape gives two errors, first
                // for Height and then for Material.
                foreach (string fieldName in PACPInspection.AdditionalMandatoryFieldsBasedOnStatus)
                {
                    if (!inspectionJson.Has(fieldName))
                    {
                        // The value argument is read through a null-conditional, so an absent key
                        // passes null instead of throwing.
                        output.AddError("PACP_Inspections", this.InspectionID, fieldName, inspectionJson[fieldName]?.Value<string>(), "MISSING_REQUIRED_VALUE", fieldName + " is required when Inspection_Status is CI or SL.");
                    }
                }
            }
        }

        /// <summary>
        /// Adds the imperial size limits on top of the base condition checks, writing into the same
        /// ValidationOutput.
        /// </summary>
        public override void RunConditionValidations(ValidationOutput output)
        {
            // The base checks must run first. Any error they add for Width or Height is then
            // already in ValidationErrors when the Exists tests below look for it.
            base.RunConditionValidations(output);

            // Fires only when IsImperial is true, Width has a value above 999, and no error yet
            // exists for entity PACP_Inspections, this InspectionID and field Width. An imperial
            // Width of 1200 with no earlier Width error adds one INVALID_VALUE error. Width 999,
            // or a non-imperial record with 1200, adds nothing.
            if (this.IsImperial && this.Width > 999 && !output.ValidationErrors.Exists(e => e.Entity == "PACP_Inspections" && e.Id == this.InspectionID && e.Field == "Width"))
            {
                // ToString on the nullable gives the number's text, for example "1200", as the
                // reported value.
                output.AddError("PACP_Inspections", this.InspectionID, "Width", this.Width.ToString(), "INVALID_VALUE", "Width must not be over 999 when using imperial units.");
            }
            // Height gets the same rule, checked on its own, so one record can receive errors for
            // both Width and Height.
            if (this.IsImperial && this.Height > 999 && !output.ValidationErrors.Exists(e => e.Entity == "PACP_Inspections" && e.Id == this.InspectionID && e.Field == "Height"))
            {
                // The error is keyed like the Width one, so a later Exists lookup for Height on
                // this inspection will find it.
                output.AddError("PACP_Inspections", this.InspectionID, "Height", this.Height.ToString(), "INVALID_VALUE", "Height must not be over 999 when using imperial units.");
            }
        }
    }
}
