/*
 * Validates and scores one MACP manhole inspection record on top of the shared Inspection base,
 * adding MACP field schema, conditional requirements and grade counting. The static lists hold
 * JSON column names: Fields is the per-column schema, and the smaller lists group related flags so
 * the validation methods can loop over them, testing presence with inspectionJson.Has or reading
 * booleans straight from the JSON. Typed instance fields hold the same values for direct
 * comparisons, and NormalizeCodes upper-cases coded strings so the exact comparisons to literals
 * such as "N", "C" or "IS" also match lower-case input. RunAdditionalValidations branches on
 * whether Inspection_Status is in the not-completed list, then applies rules shared by every
 * status, and every problem is appended to the ValidationOutput instead of being thrown.
 * CalculateInspectionScores separately tallies ST and OM counters for grades 1 to 5 from defect
 * flags, measurements and the Connections list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// MACP_Inspections
    /// </summary>
    public class MACPInspection : Inspection
    {
        /// <summary>
        /// Checked only for completed inspections, whatever the level: each name must be present in
        /// the raw JSON. The Fields schema marks InspectionID as Required.No, so this list is the
        /// only place in this class where its presence is enforced, and then only when the status
        /// counts as completed.
        /// </summary>
        public static readonly List<string> AdditionalMandatoryFieldsBasedOnStatus = new List<string>
        {
            "InspectionID",
            "Access_Type",
            "Adjustment_Ring_Type"
        };

        /// <summary>
        /// Chosen when InspectionLevel equals exactly 1. Any other value, including null, selects
        /// FieldsRequiredForLevel2 in RunAdditionalValidationsForCompletedInspection.
        /// </summary>
        public static readonly List<string> FieldsRequiredForLevel1 = new List<string>
        {
            "Wall_Condition"
        };

        /// <summary>
        /// Presence-checked for completed inspections whose level is not 1. All six Surface_Type
        /// flags are here, so each key must exist, and a separate rule on SurfaceTypeFields also
        /// needs at least one of them to read true.
        /// </summary>
        public static readonly List<string> FieldsRequiredForLevel2 = new List<string>
        {
            "PreCleaning",
            "Location_Code",
            "Surface_Type_Asphalt",
            "Surface_Type_ConcretePavement",
            "Surface_Type_ConcreteCollar",
            "Surface_Type_GrassDirt",
            "Surface_Type_Gravel",
            "Surface_Type_Other",
            "MH_Use",
            "Evidence_Surcharge",
            "Rim_to_Invert",
            "Rim_to_Grade",
            "Grade_to_Invert",
            "Cover_Insert_Material",
            "Chimney_Present",
            "Cone_Type",
            "Wall_Material",
            "Wall_Depth",
            "Bench_Present",
            "Channel_Installed",
            "Step_Number"
        };

        /// <summary>
        /// Cover flags including Sound but not Cover_Condition_Missing, which is passed separately
        /// as the missing flag to ValidateConditionFieldsConsistency. Because Sound is in the list,
        /// a Sound of 1 satisfies the at-least-one rule, and it is reported like any other flag
        /// when Cover_Condition_Missing is 1.
        /// </summary>
        public static readonly List<string> CoverConditionFields = new List<string>
        {
            "Cover_Condition_BoltsMissing",
            "Cover_Condition_Broken",
            "Cover_Condition_Corroded",
            "Cover_Condition_Cracked",
            "Cover_Condition_Restraint_Defective",
            "Cover_Condition_Restraint_Missing",
            "Cover_Condition_Sound"
        };

        /// <summary>
        /// Insert flags including Insert_Condition_Sound. Any true entry sets isInsertMaterial in
        /// the completed-inspection checks, so Sound alone counts as a recorded insert condition.
        /// </summary>
        public static readonly List<string> InsertConditionFields = new List<string>
        {
            "Insert_Condition_Corroded",
            "Insert_Condition_Cracked",
            "Insert_Condition_InsertFell",
            "Insert_Condition_Leaking",
            "Insert_Condition_PoorlyFitting",
            "Insert_Condition_Sound"
        };

        /// <summary>
        /// Frame flags without Frame_Condition_Missing. Coated is included, so it satisfies the
        /// at-least-one rule, while the Sound conflict check in RunAdditionalValidations skips it.
        /// </summary>
        public static readonly List<string> FrameConditionFields = new List<string>
        {
            "Frame_Condition_Broken",
            "Frame_Condition_Coated",
            "Frame_Condition_Corroded",
            "Frame_Condition_Cracked",
            "Frame_Condition_Loose",
            "Frame_Condition_Sound"
        };

        /// <summary>
        /// Seal flags without Seal_Condition_Missing. They are only checked for consistency at
        /// level 2, and the at-least-one rule on them is waived when Frame_Condition_Missing is
        /// set.
        /// </summary>
        public static readonly List<string> SealConditionFields = new List<string>
        {
            "Seal_Condition_Cracked",
            "Seal_Condition_Loose",
            "Seal_Condition_Offset",
            "Seal_Condition_Sound",
            "Seal_Condition_Unknown"
        };

        /// <summary>
        /// Ring flags including Ring_Condition_Sound. With Adjustment_Ring_Type 'N' every one must
        /// be present and false; with 'A' or 'S' at least one must be true.
        /// </summary>
        public static readonly List<string> RingConditionFields = new List<string>
        {
            "Ring_Condition_Broken",
            "Ring_Condition_Corroded",
            "Ring_Condition_Cracked",
            "Ring_Condition_Leaking",
            "Ring_Condition_PoorInstall",
            "Ring_Condition_Sound"
        };

        /// <summary>
        /// The eleven Cover_Type flag column names, matching the Cover_Type entries in Fields; only
        /// Cover_Type_Solid also has a typed field.
        /// </summary>
        public static readonly List<string> CoverTypeFields = new List<string>
        {
            "Cover_Type_Bolted",
            "Cover_Type_Gasketed",
            "Cover_Type_Hatch_Double",
            "Cover_Type_Hatch_Single",
            "Cover_Type_Inner_Cover",
            "Cover_Type_Lamphole",
            "Cover_Type_Locking",
            "Cover_Type_Removable_Center",
            "Cover_Type_Solid",
            "Cover_Type_Vented_Grate",
            "Cover_Type_Vented_Holes"
        };

        /// <summary>
        /// The same six surface flags that appear in FieldsRequiredForLevel2; a completed level-2
        /// inspection needs at least one of them to read true, with absent flags counted as false.
        /// </summary>
        public static readonly List<string> SurfaceTypeFields = new List<string>
        {
            "Surface_Type_Other",
            "Surface_Type_Gravel",
            "Surface_Type_Asphalt",
            "Surface_Type_GrassDirt",
            "Surface_Type_ConcreteCollar",
            "Surface_Type_ConcretePavement"
        };

        /// <summary>
        /// Both must be absent from the JSON when Adjustment_Ring_Type is 'N'.
        /// </summary>
        public static readonly List<string> AdjustmentRingFields = new List<string>
        {
            "Adjustment_Ring_Height",
            "Adjustment_Ring_Material"
        };

        /// <summary>
        /// Required in the JSON for completed level-2 inspections whose frame is not flagged
        /// missing, alongside the two Frame_Clear_Open values, which are checked one by one after
        /// this list.
        /// </summary>
        public static readonly List<string> FrameFields = new List<string>
        {
            "Frame_Material",
            "Frame_Bearing_Surface_Width",
            "Frame_Bearing_Surface_Depth"
        };

        /// <summary>
        /// Inspection_Status codes that mark an inspection as not completed. Membership is tested
        /// with List.Contains, an exact case-sensitive match, so a status outside this list, a
        /// lower-case variant or a null status is handled as completed by every check that uses
        /// StatusNotCompleted.
        /// </summary>
        public static readonly List<string> InspectionStatusNotCompletedCode = new List<string>
        {
            "BM",
            "NA",
            "NF",
            "NE",
            "NI",
            "NO",
            "SD",
            "SL"
        };

        /// <summary>
        /// Typed values read by the imperial and metric range checks. Step_Number also drives the
        /// level-2 Step_Material rule, where a null value compares as not equal to 0.
        /// </summary>
        public decimal? Frame_Depth;
        public decimal? Center_Cover_Size;
        public decimal? Cover_Size;
        public int? Step_Number;

        /// <summary>
        /// Column schema for MACP_Inspections: each entry gives the column name, two label texts, a
        /// FieldType and a Required setting, then further positional arguments such as numeric
        /// limits, a Constants code list, or an array of companion columns as on the coordinate and
        /// datum entries. Only six columns are Required.Yes: Surveyed_By, Certificate_Number,
        /// Inspection_Date, Purpose_of_Survey, InspectionLevel and Inspection_Status. Every other
        /// requirement depends on status, level or another field and is enforced by
        /// RunAdditionalValidations and its helpers.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("InspectionID", "Inspección ID", "InspectionID", FieldType.Integer, Required.No),
            new ValidationField("Surveyed_By", "Inspeccionado por", "Inspecté par", FieldType.String, Required.Yes, 64),
            new ValidationField("Certificate_Number", "numero de certificado de la persona que reviso", "Numéro de certificat", FieldType.String, Required.Yes, 64),

            new ValidationField("Reviewed_By", "revisado por", "Vérifié par", FieldType.String, Required.No, 64),
            new ValidationField("Reviewer_Certificate_Number", "numero de certificado de la persona que reviso", "Numéro de certificat du vérificateur", FieldType.String, Required.No, 64),

            new ValidationField("Owner", "Dueño", "Propriétaire", FieldType.String, Required.No, 64),
            new ValidationField("Customer", "Cliente", "Client", FieldType.String, Required.No, 64),
            new ValidationField("PO_Number", "numero de la orden", "Numéro du bon de commande", FieldType.String, Required.No, 64),
            new ValidationField("Work_Order_Number", "orden de trabajo", "Numéro du bon de travail", FieldType.String, Required.No, 64),
            new ValidationField("Media_Label", "etiqueta de dispositivo de media", "Numéro du média", FieldType.String, Required.No, 64),

            new ValidationField("Project", "proyecto", "Projet", FieldType.String, Required.No, 64),
            new ValidationField("Inspection_Date", "fecha inspección", "Date", FieldType.Date, Required.Yes),
            new ValidationField("Inspection_Time", "hora inspección", "Heure", FieldType.Time, Required.No),

            new ValidationField("Sheet_Number", "numero de hoja", "Numéro de feuille", FieldType.Number, Required.No, null, 0),
            new ValidationField("Weather", "tiempo", "Conditions météorologiques", FieldType.String, Required.No, null, null, null, null, null, null, Constants.WeatherCodes),

            new ValidationField("PreCleaning", "limpieza previa", "Nettoyage", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPPreCleaningCodes),
            new ValidationField("Date_Cleaned", "fecha de limpieza", "Date de nettoyage", FieldType.Date, Required.No),

            new ValidationField("Purpose_of_Survey", "propósito", "But de l'inspection", FieldType.String, Required.Yes, null, null, null, null, null, null, Constants.PurposeOfSurveyCodes),

            new ValidationField("InspectionLevel", "nivel de inspección", "Niveau de l'inspection", FieldType.String, Required.Yes, null, null, null, null, null, null, Constants.MACPInspectionLevelsCodes),
            new ValidationField("Inspection_Status", "estado de la inspección", "Statut de l'inspection", FieldType.String, Required.Yes, null, null, null, null, null, null, Constants.MACPInspectionStatusCodes),
            new ValidationField("Consequence_Of_Failure", "consecuencia de falla", "Conséquence de défaillance", FieldType.String, Required.No, 4),
            new ValidationField("Drainage_Area", "área de drenado", "Bassin de drainage", FieldType.String, Required.No, 64),

            new ValidationField("Manhole_Number", "numero de boca de entrada", "Numéro du regard/point d'accès", FieldType.String, Required.No, 25, null, null, null, null, null, null, null, true),
            new ValidationField("Street", "calle", "Rue (numéro civique et nom)", FieldType.String, Required.No, 64, null, null, null, null, null, null, null, true),
            new ValidationField("City", "ciudad", "Municipalité", FieldType.String, Required.No, 64, null, null, null, null, null, null, null, true),

            new ValidationField("Location_Code", "código de ubicación", "Localisation", FieldType.String, Required.No, null, null, null, null, null, null, Constants.LocationCodes),
            new ValidationField("Surface_Type_Asphalt", "superficie- asfalto", "Type de surface - Asphalte", FieldType.Boolean, Required.No),
            new ValidationField("Surface_Type_ConcretePavement", "superficie-concreto /pavimento", "Type de surface - Béton", FieldType.Boolean, Required.No),
            new ValidationField("Surface_Type_ConcreteCollar", "superficie-cuello de concreto", "Type de surface - Collier de béton", FieldType.Boolean, Required.No),
            new ValidationField("Surface_Type_GrassDirt", "superficie-pasto/tierra", "Type de surface - Gazon/Terre", FieldType.Boolean, Required.No),
            new ValidationField("Surface_Type_Gravel", "superficie-grava", "Type de surface - Gravier", FieldType.Boolean, Required.No),
            new ValidationField("Surface_Type_Other", "superficie-otro", "Type de surface - Autre", FieldType.Boolean, Required.No),
            new ValidationField("Inflow_Potential_from_Runoff", "potencial de infiltración", "Potentiel de captage des eaux de ruissellement", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPRunoffCodes),

            new ValidationField("Location_Details", "detalles de la ubicación", "Détails supplémentaires sur la localisation", FieldType.String, Required.No, 255),
            new ValidationField("MH_Use", "uso", "Type d'égout", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPMHUseCodes),
            new ValidationField("Access_Type", "tipo de acceso", "Type d'accès", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPAccessCodes),
            new ValidationField("Year_Constructed", "Año Construido", "Année de construction", FieldType.Number, Required.No, null, 1900, 9999),
            new ValidationField("Year_Renewed", "Año renovado", "Année de réfection", FieldType.Number, Required.No, null, 1900, 9999, null, null, null, null, null),

            new ValidationField("Evidence_Surcharge", "Evidencia Recargo", "Trace de refoulement", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPEOSCICodes),

            new ValidationField("Rim_to_Invert", "borde a invertido", "Distance cadre/radier (sortie)", FieldType.Measurement, Required.No, null, 0, 999.999m, null, null, null, null, 3),
            new ValidationField("Rim_to_Lowest", "borde al punto mas profundo", "", FieldType.Measurement, Required.No, null, 0, 999.999m, null, null, null, null, 3),
            new ValidationField("Rim_to_Grade", "Borde a la superficie", "Distance cadre/niveau du sol (sortie)", FieldType.Measurement, Required.No, null, null, 999.999m, null, null, null, null, 3),
            new ValidationField("Grade_to_Invert", "borde a la inversión", "Distance niveau du sol/radier (sortie)", FieldType.Measurement, Required.No, null, 0, 999.999m, null, null, null, null, 3),
            new ValidationField("Rim_to_Grade_Exposed", "borde a  la superficie expuesta", "Distance cadre/niveau du sol exposée", FieldType.Measurement, Required.No, null, 0, 999.999m, null, null, null, null, 3),
            new ValidationField("Northing", "Norte", "Ordonnée", FieldType.String, Required.No, 50, null, null, null, null, new[] { "Easting", "Coordinate_System" }),
            new ValidationField("Easting", "Este", "Abscisse", FieldType.String, Required.No, 50, null, null, null, null, new[] { "Northing", "Coordinate_System" }),
            new ValidationField("Elevation", "Elevación", "Élévation", FieldType.String, Required.No, 50, null, null, null, null, new[] { "Vertical_Datum" }),
            new ValidationField("Coordinate_System", "sistema de coordenadas", "Système de coordonnées", FieldType.String, Required.No, 50, null, null, null, null, new[] { "Northing", "Easting" }),
            new ValidationField("Vertical_Datum", "Dato vertical", "Niveau de référence (élévation)", FieldType.String, Required.No, 50, null, null, null, null, new[] { "Elevation" }),
            new ValidationField("GPS_Accuracy", "GPS_Precisión", "Précision du GPS", FieldType.String, Required.No, null, null, null, null, null, null, Constants.GPSAccuracyCodes),
            new ValidationField("Additional_Info", "información adicional", "Informations additionnelles", FieldType.String, Required.No, 255),

            new ValidationField("Cover_Type_Bolted", "Tipo_cubierta_atornillada", "Type de tampon - Boulonné", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Gasketed", "Tipo_cubierta_empaquetada", "Type de tampon - Garniture", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Hatch_Double", "Tipo_cubierta_Puerta_Doble", "Type de tampon - Trappe (double)", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Hatch_Single", "Tipo_cubierta_Puerta_Simple", "Type de tampon - Trappe (simple)", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Inner_Cover", "Tipo_de_cubierta_cubierta_interior", "Type de tampon - Couvercle intérieur", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Lamphole", "Tipo_cuebierta_Agujero", "Type de tampon - Trou de lumière", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Locking", "Tipo_de_cubierta_bloqueo", "Type de tampon - Verrouillé", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Removable_Center", "Cover_Type_Removable_Center", "Type de tampon - Tampon central amovible", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Solid", "Tipo_de_cubierta_sólida", "Type de tampon - Sans ouverture", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Vented_Grate", "Rejilla_tipo_cubierta ventilada, ranuras", "", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Type_Vented_Holes", "Tipo_de_cubierta_ventilada agujereada", "Type de tampon - Ventilé (fentes)", FieldType.Boolean, Required.No),

            new ValidationField("Cover_Shape", "Forma_de_cubierta", "Forme du tampon", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPCoverShapeCodes),
            new ValidationField("Cover_Size", "Tamaño_cubierta", "Dimension du tampon", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Center_Cover_Size", "Tamaño_de_cubierta_centro", "Dimension du tampon central", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Cover_Size_Width", "Ancho_tamaño_cubierta", "Dimension du tampon - Largeur", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Cover_Material", "material cubierta", "Matériau du tampon", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPCoverMaterialCodes),

            new ValidationField("Hole_Diameter", "diámetro agujero", "Diamètre des trous (d'aération)", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPHoleDiaCodes),
            new ValidationField("Hole_Number", "numero agujeros", "Nombre de trous (d'aération)", FieldType.Number, Required.No, null, 0),
            new ValidationField("Cover_Bearing_Surface_Dia", "Cubierta_rodamiento_superficie_diámetro", "Diamètre de la surface d'appui du tampon", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Cover_Bearing_Surface_Width", "Cubierta_rodamiento_superficie_ancho", "Largeur de la surface d'appui du tampon", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Cover_Frame_Fit", "encaje de la cubierta", "Ajustement du tampon et du cadre", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPCoverFrameFitCodes),

            new ValidationField("Cover_Condition_BoltsMissing", "Condición de la cubierta faltan tornillos", "État du tampon - Boulons manquants", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Condition_Broken", "condición de la cubierta rota", "État du tampon - Brisé", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Condition_Corroded", "corroída", "État du tampon - Corrodé (piqué de rouille)", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Condition_Cracked", "agrietada", "État du tampon - Fissuré", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Condition_Missing", "desaparecida", "État du tampon - Manquant", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Condition_Restraint_Defective", "restricción defectuosa", "État du tampon - Dispositif de restriction d'accès défectueux", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Condition_Restraint_Missing", "restricción desaparecida", "État du tampon - Dispositif de restriction d'accès manquant", FieldType.Boolean, Required.No),
            new ValidationField("Cover_Condition_Sound", "en buena condición", "État du tampon - Bon état", FieldType.Boolean, Required.No),

            new ValidationField("Cover_Insert_Material", "material del encaje", "Type de cuvette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPCoverInsertMaterialCodes),
            new ValidationField("Insert_Condition_Cracked", "encaje agrietado", "État de la cuvette de rétention - Fissurée", FieldType.Boolean, Required.No),
            new ValidationField("Insert_Condition_Corroded", "encaje corroído", "État de la cuvette de rétention - Corrodée", FieldType.Boolean, Required.No),
            new ValidationField("Insert_Condition_InsertFell", "encaje caído", "État de la cuvette de rétention - Tombée", FieldType.Boolean, Required.No),
            new ValidationField("Insert_Condition_Leaking", "encaje goteando", "État de la cuvette de rétention - Non étanche", FieldType.Boolean, Required.No),
            new ValidationField("Insert_Condition_PoorlyFitting", "encaje no encaja correctamente", "État de la cuvette de rétention - Mal ajustée", FieldType.Boolean, Required.No),
            new ValidationField("Insert_Condition_Sound", "encaje en buena condición", "État de la cuvette de rétention - Bon état", FieldType.Boolean, Required.No),

            new ValidationField("Adjustment_Ring_Type", "tipo de anillo de ajuste", "Type d'anneau d'ajustement", FieldType.String, Required.No, null, 0, null, null, null, null, Constants.MACPAdjustmentRingTypeCodes),
            new ValidationField("Adjustment_Ring_Material", "material del anillo de ajuste", "Matériau de l'anneau d'ajustement", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPARFRMaterialCodes),
            new ValidationField("Ring_Condition_Broken", "condición anillo roto", "État de l'anneau d'ajustement - Brisé", FieldType.Boolean, Required.No),
            new ValidationField("Ring_Condition_Corroded", "condición anillo corroído", "État de l'anneau d'ajustement - Corrodé", FieldType.Boolean, Required.No),
            new ValidationField("Ring_Condition_Cracked", "condición anillo agrietado", "État de l'anneau d'ajustement - Fissuré", FieldType.Boolean, Required.No),
            new ValidationField("Ring_Condition_Leaking", "condición anillo goteando", "État de l'anneau d'ajustement - Non étanche", FieldType.Boolean, Required.No),
            new ValidationField("Ring_Condition_PoorInstall", "condición anillo - mala instalación", "État de l'anneau d'ajustement - Mauvaise installation", FieldType.Boolean, Required.No),
            new ValidationField("Ring_Condition_Sound", "condición anillo en buenas condiciones", "État de l'anneau d'ajustement - Bon état", FieldType.Boolean, Required.No),
            new ValidationField("Adjustment_Ring_Height", "altura del anillo de ajuste", "Hauteur de l'anneau d'ajustement", FieldType.Measurement, Required.No),

            new ValidationField("Frame_Material", "material del marco", "Matériau du cadre", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPARFRMaterialCodes),
            new ValidationField("Frame_Bearing_Surface_Width", "Ancho_de_superficie_de_marco", "Largeur de la surface d'appui du cadre", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Frame_Bearing_Surface_Depth", "Ancho_de_superficie_de_marco_profundidad", "Profondeur de la surface d'appui du cadre", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Frame_Clear_Open_Diam", "marco- diámetro abertura", "Diamètre de l'ouverture du cadre", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Frame_Clear_Open_Width", "marco-ancho abertura", "Largeur de l'ouverture du cadre", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Frame_Condition_Broken", "condición marco roto", "État du cadre - Brisé", FieldType.Boolean, Required.No),
            new ValidationField("Frame_Condition_Coated", "condición marco revestido", "État du cadre - Enduit", FieldType.Boolean, Required.No),
            new ValidationField("Frame_Condition_Corroded", "condición marco corroído", "État du cadre - Corrodé", FieldType.Boolean, Required.No),
            new ValidationField("Frame_Condition_Cracked", "condición marco agrietado", "État du cadre - Fissuré", FieldType.Boolean, Required.No),
            new ValidationField("Frame_Condition_Missing", "condición marco - desaparecido", "État du cadre - Manquant", FieldType.Boolean, Required.No),
            new ValidationField("Frame_Condition_Sound", "condición marco  - buena condición", "État du cadre - Bon état", FieldType.Boolean, Required.No),
            new ValidationField("Frame_Condition_Loose", "condición marco - suelto", "", FieldType.Boolean, Required.No),
            new ValidationField("Seal_Condition_Cracked", "condición sello agrietado", "État de la garniture du cadre - Fissurée", FieldType.Boolean, Required.No),
            new ValidationField("Seal_Condition_Loose", "condición sello suelto", "État de la garniture du cadre - Détachée", FieldType.Boolean, Required.No),
            new ValidationField("Seal_Condition_Missing", "condición sello desaparecido", "État de la garniture du cadre - Manquante", FieldType.Boolean, Required.No),
            new ValidationField("Seal_Condition_Offset", "condición sello compensado", "État de la garniture du cadre - Déplacée", FieldType.Boolean, Required.No),
            new ValidationField("Seal_Condition_Sound", "condición sello en buenas condiciones", "État de la garniture du cadre - Bon état", FieldType.Boolean, Required.No),
            new ValidationField("Seal_Condition_Unknown", "condición sello desconocido", "", FieldType.Boolean, Required.No),
            new ValidationField("Frame_Offset_Distance", "distancia de compensación", "Décalage horizontal cadre/cheminée", FieldType.Measurement, Required.No, null, 0, 999),
            new ValidationField("Frame_Seal_Inflow", "afluencia en el sello", "Infiltration par la garniture du cadre", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPInflowCodes),
            new ValidationField("Frame_Depth", "profundidad del marco", "Profondeur du cadre", FieldType.Measurement, Required.No, null, 0),

            new ValidationField("Chimney_Present", "chimenea presente", "Cheminée présente?", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPChimneyPresentCodes),
            new ValidationField("Chimney_Material1", "material 1 chimenea", "Premier matériau de la cheminée", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPChimneyMaterialCodes),
            new ValidationField("Chimney_Material2", "material 2 chimenea", "Second matériau de la cheminée", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPChimneyMaterialCodes),
            new ValidationField("Chimney_InI", "infiltración chimenea", "Infiltrations dans la cheminée", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPInflowCodes),
            new ValidationField("Chimney_Clear_Opening", "abertura de la chimenea", "Ouverture de la cheminée", FieldType.Measurement, Required.No, null, 0),
            new ValidationField("Chimney_Depth", "profundidad de la chimenea", "Profondeur de la cheminée", FieldType.Measurement, Required.No, null, 0, 999.999m, null, null, null, null, 3),
            new ValidationField("Chimney_Lining_Interior", "revestimiento interior chimenea", "Revêtement intérieur de la cheminée", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPLiningCodes),
            new ValidationField("Chimney_Lining_Exterior", "revestimiento exterior chimenea", "Revêtement extérieur de la cheminée", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPLiningCodes),
            new ValidationField("Chimney_Condition", "condición chimenea", "État de la cheminée", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPComponentConditionCodes),

            new ValidationField("Cone_Type", "tipo de cono", "Type de réducteur", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPConeTypeCodes),
            new ValidationField("Cone_Material", "material del cono", "Matériau du réducteur", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPCNWACHMaterialCodes),
            new ValidationField("Cone_Depth", "profundidad del cono", "Profondeur du réducteur", FieldType.Measurement, Required.No, null, 0, 999.999m, null, null, null, null, 3),
            new ValidationField("Cone_Lining_Interior", "revestimiento interior del cono", "Revêtement intérieur du réducteur", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPLiningCodes),
            new ValidationField("Cone_Lining_Exterior", "revestimiento exterior del cono", "Revêtement extérieur du réducteur", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPLiningCodes),
            new ValidationField("Cone_Condition", "condición del cono", "État du réducteur", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPComponentConditionCodes),

            new ValidationField("Wall_Diam", "diámetro de la pared", "Diamètre de la chambre (longueur)", FieldType.Measurement, Required.No, null, 0, 9999),
            new ValidationField("Wall_BySize", "tamaño pared", "Dimension complémentaire de la chambre (largeur)", FieldType.Measurement, Required.No, null, 0, 9999),
            new ValidationField("Wall_Material", "material pared", "Matériau de la chambre", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPCNWACHMaterialCodes),
            new ValidationField("Wall_Depth", "profundidad de la pared", "Profondeur de la chambre", FieldType.Measurement, Required.No, null, 0, 999.999m, null, null, null, null, 3),
            new ValidationField("Wall_Lining_Interior", "revestimiento interior de la pared", "Revêtement intérieur de la chambre", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPLiningCodes),
            new ValidationField("Wall_Lining_Exterior", "revestimiento exterior de la pared", "Revêtement extérieur de la chambre", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPLiningCodes),
            new ValidationField("Wall_Condition", "condición de la pared", "État de la chambre", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPComponentConditionCodes),

            new ValidationField("Bench_Present", "banco presente", "Banquette présente?", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPBenchPresentCodes),
            new ValidationField("Bench_Material", "material del banco", "Matériau de la banquette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPBenchMaterialCodes),
            new ValidationField("Bench_Lining", "revestimiento del banco", "Revêtement de la banquette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPLiningCodes),
            new ValidationField("Bench_Condition", "condición del banco", "État de la banquette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPComponentConditionCodes),

            new ValidationField("Channel_Installed", "canal instalado", "Cunette installée?", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPEOSCICodes),
            new ValidationField("Channel_Material", "material del canal", "Matériau de la cunette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPCNWACHMaterialCodes),
            new ValidationField("Channel_Type", "tipo del canal", "Type de cunette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPChannelTypeCodes),
            new ValidationField("Channel_Exposure", "exposición del canal", "Ouverture de la cunette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPChannelExposureCodes),
            new ValidationField("Channel_Condition", "condición del canal", "État de la cunette", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPComponentConditionCodes),

            new ValidationField("Step_Number", "numero de escalones", "Nombre d'échelons du regard", FieldType.Number, Required.No, null, 0),
            new ValidationField("Step_Material", "material de los escalones", "Matériau des échelons", FieldType.String, Required.No, null, null, null, null, null, null, Constants.MACPStepMaterialCodes),

            new ValidationField("AdditionalComponentInformation", "información adicional del componente", "Informations additionnelles sur les composantes", FieldType.String, Required.No, 255),
            new ValidationField("Other_Manhole_Appurtenances", "profundidad del sumidero", "", FieldType.String, Required.No, 255),

            new ValidationField("IsImperial", "es imperial", "Unités impériales", FieldType.Boolean, Required.No)
        };

        /// <summary>
        /// Typed copies of columns read by scoring and validation. Cover_Shape is upper-cased in
        /// NormalizeCodes before the 'C' comparisons.
        /// </summary>
        public string Cover_Shape;
        /// <summary>
        /// Compared with 'S', 'P' and 'I' in CalculateInspectionScores; NormalizeCodes in this
        /// class does not upper-case it.
        /// </summary>
        public string Inflow_Potential_from_Runoff;
        /// <summary>
        /// Condition flags are plain bool and default to false when never assigned, so scoring
        /// reads an unset flag as no defect. The JSON-based checks treat an absent flag the same
        /// way through '?? false', except the ring check for type 'N', which uses '?? true'.
        /// </summary>
        public bool Cover_Condition_Missing;
        public bool Cover_Condition_Restraint_Defective;
        public bool Cover_Condition_Cracked;
        public bool Cover_Condition_Corroded;
        public bool Cover_Condition_Broken;
        public bool Cover_Condition_BoltsMissing;
        public bool Cover_Condition_Restraint_Missing;
        public bool Cover_Condition_Sound;
        public bool Insert_Condition_Cracked;
        public bool Insert_Condition_Corroded;
        public bool Insert_Condition_InsertFell;
        public bool Insert_Condition_Leaking;
        public bool Insert_Condition_PoorlyFitting;
        public bool Insert_Condition_Sound;
        public bool Ring_Condition_Broken;
        public bool Ring_Condition_Corroded;
        public bool Ring_Condition_Cracked;
        public bool Ring_Condition_Leaking;
        public bool Ring_Condition_PoorInstall;
        public bool Ring_Condition_Sound;
        public bool Frame_Condition_Broken;
        public bool Frame_Condition_Coated;
        public bool Frame_Condition_Corroded;
        public bool Frame_Condition_Cracked;
        public bool Frame_Condition_Missing;
        public bool Frame_Condition_Sound;
        public bool Frame_Condition_Loose;

        public bool Seal_Condition_Cracked;
        public bool Seal_Condition_Loose;

        public bool Seal_Condition_Missing;
        public bool Seal_Condition_Offset;
        public bool Seal_Condition_Sound;
        public bool Seal_Condition_Unknown;

        /// <summary>
        /// Nullable so that only an explicit true exempts a level-2 inspection from needing
        /// Hole_Diameter and Hole_Number; null and false both leave the requirement in place.
        /// </summary>
        public bool? Cover_Type_Solid;

        public decimal? Cover_Size_Width;

        /// <summary>
        /// Compared with 'N', 'A' and 'S'; a null type takes the not-'N' paths in every check.
        /// </summary>
        public string Adjustment_Ring_Type;
        public string Adjustment_Ring_Material;
        public decimal? Adjustment_Ring_Height;

        /// <summary>
        /// Coded inflow value scored as IS, IW, ID, IR or IG, and required for completed level-2
        /// inspections unless frame or seal is flagged missing.
        /// </summary>
        public string Frame_Seal_Inflow;
        public string Frame_Material;
        public decimal? Frame_Bearing_Surface_Width;
        public decimal? Frame_Bearing_Surface_Depth;
        public decimal? Frame_Clear_Open_Diam;
        public string Hole_Diameter;
        public string Cover_Insert_Material;
        public string Cover_Frame_Fit;

        /// <summary>
        /// Scoring only looks at runoff when this is greater than 0; level-2 completed inspections
        /// need it unless the cover is solid or missing.
        /// </summary>
        public int? Hole_Number;

        public decimal? Frame_Clear_Open_Width;

        public decimal? Wall_Diam;
        public decimal? Frame_Offset_Distance;
        public string Chimney_InI;
        public decimal? Chimney_Clear_Opening;
        /// <summary>
        /// Only 'Y' triggers the level-2 chimney material and depth rules, while at level 1
        /// anything other than 'N', including null, needs Chimney_Condition.
        /// </summary>
        public string Chimney_Present;
        public string Chimney_Condition;
        public decimal? Chimney_Depth;
        public string Chimney_Material1;

        /// <summary>
        /// 'Y' requires channel detail fields at level 2, and 'N' forbids Channel_Material at any
        /// level.
        /// </summary>
        public string Channel_Installed;
        public string Channel_Material;
        public string Cone_Type;
        public string Bench_Present;

        public decimal? Cover_Bearing_Surface_Dia;
        public decimal? Cover_Bearing_Surface_Width;

        public decimal? Wall_BySize;

        /// <summary>
        /// Compared with 1 and 2 throughout. Null or any other number fails both equality tests,
        /// except when choosing the required-field list, where every value other than 1 is treated
        /// as level 2.
        /// </summary>
        public int? InspectionLevel;

        /// <summary>
        /// Pipe connections of this manhole, initialised empty. RunConnectionValidations checks
        /// their numbering, and scoring adds an OM3 count for each one whose Pipe_Condition is 'D'.
        /// </summary>
        public List<MACPConnection> Connections = new List<MACPConnection>();

        #region Inspection Score Related
        /// <summary>
        /// Set at the start of CalculateInspectionScores.
        /// </summary>
        public bool ScoresCalculated = false;

        /// <summary>
        /// One counter per grade 1 to 5 for ST and for OM. CalculateInspectionScores only adds to
        /// them and never resets them, so a second call on the same object adds the same increments
        /// again and doubles every count.
        /// </summary>
        public int InspectionCountST1 = 0;
        public int InspectionCountST2 = 0;
        public int InspectionCountST3 = 0;
        public int InspectionCountST4 = 0;
        public int InspectionCountST5 = 0;
        public int InspectionCountOM1 = 0;
        public int InspectionCountOM2 = 0;
        public int InspectionCountOM3 = 0;
        public int InspectionCountOM4 = 0;
        public int InspectionCountOM5 = 0;
        #endregion Inspection Score Related

        /// <summary>
        /// Upper-cases the coded string fields after the base normalization, using '?.' so null
        /// stays null. Later comparisons such as Cover_Shape != "C" or Frame_Seal_Inflow == "IS"
        /// are exact, so lower-case input only matches them once this has run.
        /// </summary>
        public override void NormalizeCodes()
        {
            base.NormalizeCodes();

            Cover_Shape = Cover_Shape?.ToUpper();
            Adjustment_Ring_Type = Adjustment_Ring_Type?.ToUpper();
            Adjustment_Ring_Material = Adjustment_Ring_Material?.ToUpper();
            Frame_Seal_Inflow = Frame_Seal_Inflow?.ToUpper();
            Frame_Material = Frame_Material?.ToUpper();
            Hole_Diameter = Hole_Diameter?.ToUpper();
            Cover_Insert_Material = Cover_Insert_Material?.ToUpper();
            Cover_Frame_Fit = Cover_Frame_Fit?.ToUpper();
            Chimney_InI = Chimney_InI?.ToUpper();
            Chimney_Present = Chimney_Present?.ToUpper();
            Chimney_Material1 = Chimney_Material1?.ToUpper();
            Channel_Installed = Channel_Installed?.ToUpper();
            Channel_Material = Channel_Material?.ToUpper();
            Cone_Type = Cone_Type?.ToUpper();
            Bench_Present = Bench_Present?.ToUpper();
        }

        /// <summary>
        /// True only when a status is present and exactly matches an
        /// InspectionStatusNotCompletedCode entry. A null or unrecognised status returns false,
        /// which every caller treats as completed.
        /// </summary>
        public bool StatusNotCompleted()
        {
            return Inspection_Status != null && InspectionStatusNotCompletedCode.Contains(Inspection_Status);
        }

        public override string Prefix()
        {
            return "MACP";
        }

        /// <summary>
        /// Returns 1 when IsImperial is set and 0.3 otherwise, as a decimal.
        /// </summary>
        public override decimal MinDistanceForContinuousDefects()
        {
            return IsImperial ? 1 : 0.3m;
        }

        /// <summary>
        /// Builds the ST and OM counts from this inspection's own fields and its Connections. Some
        /// items add straight to a counter, while each component group (cover, insert, ring, frame,
        /// seal) is first reduced to its highest ST and highest OM grade among flagged defects and
        /// then adds at most one count of each kind through UpdateGradeCountsWith.
        /// </summary>
        public void CalculateInspectionScores()
        {
            ScoresCalculated = true;

            // Runoff is scored only when there is at least one hole: 'S' adds to OM3, 'P' to OM4,
            // 'I' to OM5, and any other code, a null runoff or a null or zero Hole_Number adds
            // nothing. Example: Hole_Number 6 with runoff 'P' gives InspectionCountOM4 += 1.
            if (Hole_Number.HasValue && Inflow_Potential_from_Runoff != null && Hole_Number > 0)
            {
                if (Inflow_Potential_from_Runoff == "S") InspectionCountOM3++;
                else if (Inflow_Potential_from_Runoff == "P") InspectionCountOM4++;
                else if (Inflow_Potential_from_Runoff == "I") InspectionCountOM5++;
            }

            // A Cover_Frame_Fit of 'R', 'U' or 'O' counts once as ST5 and once as OM5; null or any
            // other code adds nothing.
            if (Cover_Frame_Fit == "R" || Cover_Frame_Fit == "U" || Cover_Frame_Fit == "O")
            {
                InspectionCountST5++;
                InspectionCountOM5++;
            }

            // Running maxima for the current component group. Math.Max keeps the worst grade seen
            // so far, so the order of the if blocks does not change the result.
            int highestSTGrade = 0;
            int highestOMGrade = 0;

            // Cover group: restraint defective is ST2 and OM2, cracked or corroded ST4, broken or
            // missing ST5, bolts missing OM2, restraint missing OM3. Example: cracked, broken and
            // bolts missing give maxima ST5 and OM2, so InspectionCountST5 and InspectionCountOM2
            // each rise by one and ST4 gets nothing.
            if (Cover_Condition_Restraint_Defective)
            {
                highestSTGrade = Math.Max(2, highestSTGrade);
                highestOMGrade = Math.Max(2, highestOMGrade);
            }
            if (Cover_Condition_Cracked)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
            }
            if (Cover_Condition_Corroded)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
            }
            if (Cover_Condition_Broken)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Cover_Condition_Missing)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Cover_Condition_BoltsMissing)
            {
                highestOMGrade = Math.Max(2, highestOMGrade);
            }
            if (Cover_Condition_Restraint_Missing)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            // Adds one count for each nonzero maximum; a group with no scored flag adds nothing,
            // and the Sound flags are never read by the scoring.
            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            // Reset before every group so one component's grade cannot carry into the next group's
            // count.
            highestSTGrade = 0;
            highestOMGrade = 0;

            // Insert group: corroded is ST3, poorly fitting or cracked OM3, fell or leaking OM5.
            // Example: corroded plus leaking adds one ST3 and one OM5.
            if (Insert_Condition_Corroded)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Insert_Condition_PoorlyFitting)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            if (Insert_Condition_Cracked)
            {
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            if (Insert_Condition_InsertFell)
            {
                highestOMGrade = Math.Max(5, highestOMGrade);
            }
            if (Insert_Condition_Leaking)
            {
                highestOMGrade = Math.Max(5, highestOMGrade);
            }
            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            highestSTGrade = 0;
            highestOMGrade = 0;

            // Ring group: corroded, cracked or poor install are ST3, broken ST5, and leaking OM5
            // only.
            if (Ring_Condition_Corroded)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Ring_Condition_Cracked)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Ring_Condition_PoorInstall)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
            }
            if (Ring_Condition_Broken)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Ring_Condition_Leaking)
            {
                highestOMGrade = Math.Max(5, highestOMGrade);
            }

            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            highestSTGrade = 0;
            highestOMGrade = 0;

            // Frame group, ST only. Corroded is grade 1, so it counts as ST1 only when no cracked,
            // broken or missing flag raises the maximum; Coated and Loose are not scored, and
            // highestOMGrade stays 0 here.
            if (Frame_Condition_Cracked)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
            }
            if (Frame_Condition_Broken)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Frame_Condition_Missing)
            {
                highestSTGrade = Math.Max(5, highestSTGrade);
            }
            if (Frame_Condition_Corroded)
            {
                highestSTGrade = Math.Max(1, highestSTGrade);
            }

            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            highestSTGrade = 0;
            highestOMGrade = 0;
                
            // Seal group: offset or missing give ST3 and OM3, cracked or loose ST4 and OM3, and
            // Unknown is not scored. Example: offset plus loose yields maxima ST4 and OM3.
            if (Seal_Condition_Offset)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            if (Seal_Condition_Missing)
            {
                highestSTGrade = Math.Max(3, highestSTGrade);
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            if (Seal_Condition_Cracked)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
                highestOMGrade = Math.Max(3, highestOMGrade);
            }
            if (Seal_Condition_Loose)
            {
                highestSTGrade = Math.Max(4, highestSTGrade);
                highestOMGrade = Math.Max(3, highestOMGrade);
            }

            UpdateGradeCountsWith(highestSTGrade, highestOMGrade);

            // Frame offset is scored outside the grade groups whenever a value is present,
            // including 0. The thresholds are 1 and 4 when IsImperial and 25 and 102 otherwise: up
            // to the first is ST1, up to the second ST3, anything above ST5. Example: a metric 60
            // is over 25 and at most 102, so InspectionCountST3 += 1.
            if (Frame_Offset_Distance != null)
            {
                if (Frame_Offset_Distance <= (IsImperial ? 1 : 25))
                {
                    InspectionCountST1++;
                }
                else if (Frame_Offset_Distance <= (IsImperial ? 4 : 102))
                {
                    InspectionCountST3++;
                }
                else
                {
                    InspectionCountST5++;
                }
            }

            // Frame seal inflow maps IS to OM2, IW to OM3, ID to OM4, and IR or IG to OM5; null or
            // any other code adds nothing.
            if (Frame_Seal_Inflow == "IS") InspectionCountOM2++;
            else if (Frame_Seal_Inflow == "IW") InspectionCountOM3++;
            else if (Frame_Seal_Inflow == "ID") InspectionCountOM4++;
            else if (Frame_Seal_Inflow == "IR" || Frame_Seal_Inflow == "IG") InspectionCountOM5++;

            // Chimney inflow uses the same mapping and counts on its own, so both fields coded
            // 'IW' add two to OM3.
            if (Chimney_InI == "IS") InspectionCountOM2++;
            else if (Chimney_InI == "IW") InspectionCountOM3++;
            else if (Chimney_InI == "ID") InspectionCountOM4++;
            else if (Chimney_InI == "IR" || Chimney_InI == "IG") InspectionCountOM5++;

            // Each connection whose Pipe_Condition is exactly 'D' adds one OM3 count; three such
            // pipes add three.
            InspectionCountOM3 += Connections.Where(c => c.Pipe_Condition == "D").Count();
        }

        /// <summary>
        /// Tracks a particular grade for an inspection (ST, OM, or, less common, both).
        /// </summary>
        private void UpdateGradeCountsWith(int highestSTGrade, int highestOMGrade)
        {
            // The two grades are independent: a nonzero ST grade and a nonzero OM grade each add
            // one to their own counter in the same call. The early return for 0 and 0 only skips
            // the chains below, which would match nothing for those values anyway.
            if (highestSTGrade == 0 && highestOMGrade == 0)
            {
                return;
            }

            // At most one ST counter changes per call; a grade outside 1 to 5 matches no branch
            // and is dropped.
            if (highestSTGrade == 1) InspectionCountST1++;
            else if (highestSTGrade == 2) InspectionCountST2++;
            else if (highestSTGrade == 3) InspectionCountST3++;
            else if (highestSTGrade == 4) InspectionCountST4++;
            else if (highestSTGrade == 5) InspectionCountST5++;

            // Same mapping for OM, also limited to one counter per call.
            if (highestOMGrade == 1) InspectionCountOM1++;
            else if (highestOMGrade == 2) InspectionCountOM2++;
            else if (highestOMGrade == 3) InspectionCountOM3++;
            else if (highestOMGrade == 4) InspectionCountOM4++;
            else if (highestOMGrade == 5) InspectionCountOM5++;
        }

        /// <summary>
        /// Runs the base condition checks first, then two MACP rules: a not-completed inspection
        /// must carry no conditions, and each continuous-defect end that has a recorded match must
        /// share MH_Component_ID with it.
        /// </summary>
        public override void RunConditionValidations(ValidationOutput output)
        {
            base.RunConditionValidations(output);

            // Reports once with the condition count and does not stop the method; the component
            // check below still runs.
            if (StatusNotCompleted() && Conditions.Count > 0)
            {
                output.AddError("MACP_Inspections", InspectionID, "Inspection_Status", Inspection_Status, "INVALID_VALUE", $"Inspection must not have conditions if status is not completed (found {Conditions.Count}).");
            }

            // check that continuous conditions meant to be a start and end to the same defect share the component
            foreach (MACPCondition condition in Conditions)
            {
                // Only conditions whose Continuous code starts with 'F' (case-sensitive, with null
                // treated as empty) and that have a match are compared. If match is not an
                // MACPCondition the 'as' cast yields null, so the ID is compared against null.
                // Example: an 'F' condition on component A matched to a start on component B
                // raises one error keyed by the 'F' condition's ConditionID.
                if (condition != null && (condition.Continuous ?? "").StartsWith("F") && condition.match != null)
                {
                    // verify they're the same MH_Comp_ID
                    if (condition.MH_Component_ID != (condition.match as MACPCondition)?.MH_Component_ID)
                    {
                        output.AddError("MACP_Conditions", condition.ConditionID, "MH_Component_ID", condition.MH_Component_ID, "INVALID_VALUE", $"MH_Component_ID must be the same for the start and end of a continuous defect.");
                    }
                }
            }
        }

        /// <summary>
        /// Checks that a not-completed inspection has no connections and that the Pipe_Number
        /// values, once sorted, run 1, 2, 3 and so on without gaps or repeats. Only the first
        /// numbering problem is reported, after which the method returns.
        /// </summary>
        public void RunConnectionValidations(ValidationOutput output)
        {
            // The status error does not stop the method, so the numbering is still checked for the
            // same connections.
            if (StatusNotCompleted() && Connections != null && Connections.Count > 0)
            {
                output.AddError("MACP_Inspections", InspectionID, "Inspection_Status", Inspection_Status, "INVALID_VALUE", $"Inspection must not have connections if status is not completed (found {Connections.Count}).");
            }
  
            // With no connections there is no sequence to check.
            if (Connections == null || Connections.Count == 0) return;

            // Sorting makes the result independent of input order. Any connection lacking a
            // Pipe_Number ends the numbering checks, so in that case no sequence error is reported
            // at all.
            MACPConnection[] sortedConnections = Connections.OrderBy(c => c.Pipe_Number).ToArray();
            if (sortedConnections.Any(c => !c.Pipe_Number.HasValue)) return;

            // Start with 1 and should be contiguous thereafter
            if (sortedConnections[0].Pipe_Number != 1)
            {
                // The smallest number must be 1; otherwise one error is raised on that connection
                // and checking stops. Example: numbers 2 and 3 report only the connection numbered
                // 2.
                output.AddError("MACP_Connections", sortedConnections[0].ConnectionID, "Pipe_Number", sortedConnections[0].Pipe_Number?.ToString(), "INVALID_VALUE", $"Pipe_Number must be 1 for the first Connection.");
                return;
            }

            // Each number must be exactly one more than the previous one, so repeats fail as well
            // as gaps. Example: 1, 2, 4 reports pipe 4 with 'must be 3', and 1, 1, 2 reports the
            // second 1 with 'must be 2'.
            for (int i = 1; i < sortedConnections.Length; i++)
            {
                if (sortedConnections[i].Pipe_Number != sortedConnections[i - 1].Pipe_Number + 1)
                {
                    output.AddError("MACP_Connections", sortedConnections[i].ConnectionID, "Pipe_Number", sortedConnections[i].Pipe_Number?.ToString(), "INVALID_VALUE", $"Pipe_Number must be {sortedConnections[i - 1].Pipe_Number + 1} in order to continue the sequence.");
                    return;
                }
            }
        }

        /// <summary>
        /// Entry point for MACP cross-field rules on the raw JSON. It first runs the completed or
        /// non-completed rules, then rules that apply to every status, several of which still take
        /// completed into account.
        /// </summary>
        public override void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output)
        {
            // A null Inspection_Status counts as completed here, because StatusNotCompleted
            // returns false for it.
            var completed = !StatusNotCompleted();

            if (completed)
            {
                RunAdditionalValidationsForCompletedInspection(inspectionJson, output);
            }
            else
            {
                RunAdditionalValidationsForNonCompletedInspection(inspectionJson, output);
            }

            // Cover and frame consistency run for every status; passing completed lets the helper
            // apply the at-least-one rule only to completed inspections, while the missing-flag
            // rule applies to all.
            ValidateConditionFieldsConsistency(CoverConditionFields, Cover_Condition_Missing, "Cover_Condition", inspectionJson, output, completed);
            ValidateConditionFieldsConsistency(FrameConditionFields, Frame_Condition_Missing, "Frame_Condition", inspectionJson, output, completed);

            // Sound conflicts here only with Cracked and Unknown; Loose, Offset and Missing are
            // not compared with Sound in this method.
            if (Seal_Condition_Sound)
            {
                if (Seal_Condition_Cracked) output.AddError("MACP_Inspections", InspectionID, "Seal_Condition_Cracked", "1", "INVALID_VALUE", "Seal_Condition_Cracked must be 0 when Seal_Condition_Sound is 1.");
                if (Seal_Condition_Unknown) output.AddError("MACP_Inspections", InspectionID, "Seal_Condition_Unknown", "1", "INVALID_VALUE", "Seal_Condition_Unknown must be 0 when Seal_Condition_Sound is 1.");
            }

            // SealConditionFields ignores the Seal_Condition_Missing flag
            if (InspectionLevel == 2)
            {
                // Seal consistency is enforced only at level 2, so at level 1 a seal flag set
                // together with Seal_Condition_Missing goes unreported.
                ValidateConditionFieldsConsistency(SealConditionFields, Seal_Condition_Missing, "Seal_Condition", inspectionJson, output, completed);
            }

            // Frame_Seal_Inflow must be in the JSON only when the inspection is completed, at
            // level 2, and neither frame nor seal is flagged missing. The level test is nested
            // inside, so other levels pass this block without any error.
            if (completed && !Frame_Condition_Missing && !Seal_Condition_Missing && !inspectionJson.Has("Frame_Seal_Inflow"))
            {
                if (InspectionLevel == 2)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Frame_Seal_Inflow", "1", "INVALID_VALUE", $"Frame_Seal_Inflow must be present unless Frame_Condition_Missing or Seal_Condition_Missing are 1.");
                }
            }

            // Reads the other cover flags from the JSON rather than the typed fields, with an
            // absent flag counted as false. Cover_Condition_Missing is not in
            // CoverConditionFields, so Sound together with Missing is caught instead by the
            // consistency check, which reports every true listed flag when Missing is 1.
            if (Cover_Condition_Sound && CoverConditionFields.Any(field =>
            {
                if (field == "Cover_Condition_Sound") return false;
                var value = inspectionJson[field];
                return value != null && value.Value<bool>();
            }))
            {
                output.AddError("MACP_Inspections", InspectionID, "Cover_Condition_Sound", "1", "INVALID_VALUE", "Cover_Condition_Sound cannot be 1 when another Cover_Condition field is 1.");
            }

            // Same rule for the frame, except that Coated may be true alongside Sound.
            if (Frame_Condition_Sound && FrameConditionFields.Any(field =>
            {
                return field != "Frame_Condition_Sound"
                    && field != "Frame_Condition_Coated"
                    && inspectionJson[field] != null && inspectionJson[field].Value<bool>();
            }))
            {
                output.AddError("MACP_Inspections", InspectionID, "Frame_Condition_Sound", "1", "INVALID_VALUE", "Frame_Condition_Sound cannot be 1 when another Frame_Condition field other than Coated is 1.");
            }

            // Range checks on 15 dimension fields through ValidateDecimalValue, with arguments
            // chosen by unit system: imperial passes 99.9 and 3 for most fields and 999.9 and 1
            // for the two wall sizes, each tagged 'imperial'. The metric branch checks the same 15
            // fields.
            if (IsImperial)
            {
                ValidateDecimalValue(Adjustment_Ring_Height, "Adjustment_Ring_Height", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Center_Cover_Size, "Center_Cover_Size", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Chimney_Clear_Opening, "Chimney_Clear_Opening", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Dia, "Cover_Bearing_Surface_Dia", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Width, "Cover_Bearing_Surface_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Size_Width, "Cover_Size_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Cover_Size, "Cover_Size", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Depth, "Frame_Bearing_Surface_Depth", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Width, "Frame_Bearing_Surface_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Clear_Open_Diam, "Frame_Clear_Open_Diam", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Clear_Open_Width, "Frame_Clear_Open_Width", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Depth, "Frame_Depth", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Frame_Offset_Distance, "Frame_Offset_Distance", 99.9m, 3, "imperial", output);
                ValidateDecimalValue(Wall_BySize, "Wall_BySize", 999.9m, 1, "imperial", output);
                ValidateDecimalValue(Wall_Diam, "Wall_Diam", 999.9m, 1, "imperial", output);
            }
            else
            {
                // Metric arguments: 999 with 0 for ring height, frame bearing sizes, frame depth
                // and frame offset, and 9999 with 0 for the other fields.
                ValidateDecimalValue(Adjustment_Ring_Height, "Adjustment_Ring_Height", 999m, 0, "metric", output);
                ValidateDecimalValue(Center_Cover_Size, "Center_Cover_Size", 9999m, 0, "metric", output);
                ValidateDecimalValue(Chimney_Clear_Opening, "Chimney_Clear_Opening", 9999m, 0, "metric", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Dia, "Cover_Bearing_Surface_Dia", 9999m, 0, "metric", output);
                ValidateDecimalValue(Cover_Bearing_Surface_Width, "Cover_Bearing_Surface_Width", 9999m, 0, "metric", output);
                ValidateDecimalValue(Cover_Size_Width, "Cover_Size_Width", 9999m, 0, "metric", output);
                ValidateDecimalValue(Cover_Size, "Cover_Size", 9999m, 0, "metric", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Depth, "Frame_Bearing_Surface_Depth", 999m, 0, "metric", output);
                ValidateDecimalValue(Frame_Bearing_Surface_Width, "Frame_Bearing_Surface_Width", 999m, 0, "metric", output);
                ValidateDecimalValue(Frame_Clear_Open_Diam, "Frame_Clear_Open_Diam", 9999m, 0, "metric", output);
                ValidateDecimalValue(Frame_Clear_Open_Width, "Frame_Clear_Open_Width", 9999m, 0, "metric", output);
                ValidateDecimalValue(Frame_Depth, "Frame_Depth", 999m, 0, "metric", output);
                ValidateDecimalValue(Frame_Offset_Distance, "Frame_Offset_Distance", 999m, 0, "metric", output);
                ValidateDecimalValue(Wall_BySize, "Wall_BySize", 9999m, 0, "metric", output);
                ValidateDecimalValue(Wall_Diam, "Wall_Diam", 9999m, 0, "metric", output);
            }

            // Cover_Shape and Cover_Size are required for completed level-2 inspections only while
            // the cover is not flagged missing; both are checked on the typed fields.
            if (completed)
            {
                if (InspectionLevel == 2 && !Cover_Condition_Missing)
                {
                    if (Cover_Shape == null)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cover_Shape", "null", "MISSING_REQUIRED_VALUE", $"Cover_Shape is required when inspection level is 2 and Cover_Condition_Missing is 0.");
                    }
                    if (Cover_Size == null)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cover_Size", "null", "MISSING_REQUIRED_VALUE", $"Cover_Size is required when inspection level is 2 and Cover_Condition_Missing is 0.");
                    }
                }
            }

            // Runs for every shape other than 'C', including a null Cover_Shape. The level-1 width
            // rule applies to any status, while the bearing-width rule needs completed, level 2
            // and a cover not flagged missing.
            if (Cover_Shape != "C")
            {
                if (InspectionLevel == 1 && inspectionJson.Has("Cover_Size") && !inspectionJson.Has("Cover_Size_Width"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Cover_Size_Width", "null", "MISSING_REQUIRED_VALUE", $"Cover_Size_Width is required when inspection level is 1, Cover_Shape is not 'C' and the Cover_Size is present.");
                }

                if (completed && InspectionLevel == 2 && !Cover_Condition_Missing && !inspectionJson.Has("Cover_Bearing_Surface_Width"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Cover_Bearing_Surface_Width", "null", "MISSING_REQUIRED_VALUE", $"Cover_Bearing_Surface_Width is required when InspectionLevel is 2, Cover_Condition_Missing is 0 and Cover_Shape is not 'C'.");
                }
            }

            // Ring type 'N' forbids ring data. At level 2 a non-null material is reported here
            // and, if its key is in the JSON, reported again by the AdjustmentRingFields loop.
            if (Adjustment_Ring_Type == "N") // 'N' meaning 'None'
            {
                if (InspectionLevel == 2 && Adjustment_Ring_Material != null)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Adjustment_Ring_Material", Adjustment_Ring_Material, "INVALID_VALUE", "Adjustment_Ring_Material must be null when Adjustment_Ring_Type is 'N' and Inspection Level is 2.");
                }

                // Each of height and material whose key is present in the JSON gets its own error.
                foreach (string field in AdjustmentRingFields)
                {
                    if (inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, "null", "INVALID_VALUE", $"{field} must be null when Adjustment_Ring_Type is {Adjustment_Ring_Type}.");
                    }
                }

                // Uses '?? true', so a ring flag absent from the JSON is reported like a true one:
                // with type 'N' all six flags must be present and false. Example: only
                // Ring_Condition_Sound supplied as 0 still produces five errors for the absent
                // flags, each with a null value.
                foreach (string field in RingConditionFields)
                {
                    if (inspectionJson[field]?.Value<bool>() ?? true)
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE", $"{field} must be 0 when Adjustment_Ring_Type is 'N'.");
                    }
                }
            }
            else if (Adjustment_Ring_Type?.ToUpper() != "N" && completed)
            {
                // Reached for any other type, including null, but only for completed inspections;
                // level 2 then needs a material.
                if (InspectionLevel == 2 && Adjustment_Ring_Material == null)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Adjustment_Ring_Material", Adjustment_Ring_Material, "INVALID_VALUE", "Adjustment_Ring_Material can't be null when Inspection Level is 2 and Adjustment_Ring_Type is not 'N'.");
                }
            }
        }

        /// <summary>
        /// Non completed inspections still might have additional fields we need to validate.
        /// </summary>
        private void RunAdditionalValidationsForNonCompletedInspection(JObject inspectionJson, ValidationOutput output)
        {
            // Status 'NO' or 'NE' forbids the five depth measurements. 'NE' also enters the next
            // block, so it forbids both lists, while BM, NA, NI, SD and SL have no extra rules in
            // this method.
            if (Inspection_Status == "NO" || Inspection_Status == "NE")
            {
                //  NO: Not Open / NE: Not Entered
                var notOpenNotEnteredFields = new List<string> { "Rim_to_Invert", "Rim_to_Lowest", "Rim_to_Grade", "Grade_to_Invert", "Rim_to_Grade_Exposed" };
                foreach(var field in notOpenNotEnteredFields)
                {
                    if (inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE", $"{field} must not be present when Inspection_Status is 'NO' or 'NE'.");
                    }
                }
            }


            // 'NE' or 'NF' forbids the coordinate and datum fields, GPS accuracy, and the cover
            // shape, size, width and material fields, one error per present key.
            if (Inspection_Status == "NE" || Inspection_Status == "NF")
            {
                //  NE: Not Entered / NF: Not Found
                var notFoundNotEnteredFields = new List<string> { "Northing", "Easting","Elevation", "Coordinate_System", "Vertical_Datum", "GPS_Accuracy",
                    "Cover_Shape","Cover_Size","Center_Cover_Size","Cover_Size_Width","Cover_Material"
                };
                foreach (var field in notFoundNotEnteredFields)
                {
                    if (inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE", $"{field} must not be present when Inspection_Status is 'NF' or 'NE'.");
                    }
                }
            }
        }

        /// <summary>
        /// Presence and consistency rules for completed inspections. Most level-2 rules sit in the
        /// first block; after it come rules for cover-frame fit, the level-specific required list,
        /// rings, inserts, channels and frames, each testing its own level and flags.
        /// </summary>
        private void RunAdditionalValidationsForCompletedInspection(JObject inspectionJson, ValidationOutput output)
        {
            // Check required presence of fields when field Inspection_Status has a specific value
            foreach (string field in AdditionalMandatoryFieldsBasedOnStatus)
            {
                // Each absent field gives one error; the value passed is whatever the JSON indexer
                // yields for the key, which is null when the key is absent.
                if (!inspectionJson.Has(field))
                {
                    output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "MISSING_REQUIRED_VALUE", $"{field} is required when Inspection_Status is {Inspection_Status}.");
                }
            }

            // Level-2 rules. While the cover is not flagged missing, bearing diameter and cover
            // material are needed, and hole diameter and hole count too unless Cover_Type_Solid is
            // true.
            if (InspectionLevel == 2)
            {
                if (!Cover_Condition_Missing)
                {
                    if (Cover_Bearing_Surface_Dia == null)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cover_Bearing_Surface_Dia", "null", "MISSING_REQUIRED_VALUE", $"Cover_Bearing_Surface_Dia is required when inspection level is 2 and Cover_Condition_Missing is 0.");
                    }

                    // Null and false both count as not solid, so both require the hole fields.
                    if (Cover_Type_Solid != true)
                    {
                        if (Hole_Diameter == null)
                        {
                            output.AddError("MACP_Inspections", InspectionID, "Hole_Diameter", "null", "MISSING_REQUIRED_VALUE", $"Hole_Diameter is required when inspection level is 2 and Cover_Type_Solid/Cover_Condition_Missing are not in use.");
                        }

                        if (Hole_Number == null)
                        {
                            output.AddError("MACP_Inspections", InspectionID, "Hole_Number", "null", "MISSING_REQUIRED_VALUE", $"Hole_Number is required when inspection level is 2 and Cover_Type_Solid/Cover_Condition_Missing are not in use.");
                        }
                    }

                    if (!inspectionJson.Has("Cover_Material"))
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cover_Material", "null", "MISSING_REQUIRED_VALUE", $"Cover_Material is required when inspection level is 2 and Cover_Condition_Missing is 0.");
                    }
                }

                // Only a known non-'C' shape needs Cover_Size_Width here; a null shape skips this
                // rule, unlike the earlier level-1 width rule.
                if (Cover_Shape != null && Cover_Shape != "C" && !inspectionJson.Has("Cover_Size_Width"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Cover_Size_Width", "null", "MISSING_REQUIRED_VALUE", $"Cover_Size_Width is required when inspection level is 2 and Cover_Shape is not 'C'.");
                }

                // Any Cone_Type other than 'N', including null, needs Cone_Material and Cone_Depth
                // in the JSON.
                if (Cone_Type != "N")
                {
                    if (!inspectionJson.Has("Cone_Material"))
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cone_Material", "null", "MISSING_REQUIRED_VALUE", $"Cone_Material is required when inspection level is 2 and Cone_Type is not 'N'.");
                    }
                    
                    if (!inspectionJson.Has("Cone_Depth"))
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cone_Depth", "null", "MISSING_REQUIRED_VALUE", $"Cone_Depth is required when inspection level is 2 and Cone_Type is not 'N'.");
                    }
                }

                // A null Bench_Present also counts as not 'N' and so needs Bench_Material.
                if (Bench_Present != "N" && !inspectionJson.Has("Bench_Material"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Bench_Material", "null", "MISSING_REQUIRED_VALUE", $"Bench_Material is required when inspection level is 2 and Bench_Present is not 'N'.");
                }

                // Under lifted nullable comparison a null Step_Number is not equal to 0, so
                // Step_Material is needed unless Step_Number is exactly 0.
                if (Step_Number != 0 && !inspectionJson.Has("Step_Material"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Step_Material", null, "MISSING_REQUIRED_VALUE", "Step_Material must be present when InspectionLevel is 2 and Step_Number is not 0.");
                }

                // Only an explicit 'Y' requires the three channel detail fields; each missing one
                // is reported separately with a null value.
                if (Channel_Installed == "Y")
                {
                    var channelRequiredFields = new List<string> { "Channel_Material", "Channel_Type", "Channel_Exposure" };
                    foreach (var field in channelRequiredFields)
                    {
                        if (!inspectionJson.Has(field))
                        {
                            output.AddError("MACP_Inspections", InspectionID, field, null, "MISSING_REQUIRED_VALUE", $"{field} must be present when InspectionLevel is 2 and Channel_Installed is 'Y'.");
                        }
                    }
                }

                // Only an explicit 'Y' requires chimney material and depth, both checked on the
                // typed fields.
                if (Chimney_Present == "Y")
                {
                    if (Chimney_Material1 == null)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Chimney_Material1", "null", "MISSING_REQUIRED_VALUE", "Chimney_Material1 is required when inspection level is 2 and Chimney_Present is 'Y'.");
                    }

                    if (Chimney_Depth == null)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Chimney_Depth", "null", "MISSING_REQUIRED_VALUE", "Chimney_Depth is required when inspection level is 2 and Chimney_Present is 'Y'.");
                    }
                }

                // Absent surface flags read as false, and at least one of the six must be true.
                // Example: all six present as 0 gives one error on the name 'Surface_Type'.
                if (!SurfaceTypeFields.Select(field => inspectionJson[field]?.Value<bool>() ?? false).Any((element) => element == true))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Surface_Type", "null", "MISSING_REQUIRED_VALUE", "At least one Surface_Type field must be 1 when insection level is 2.");
                }
            }
            else if (InspectionLevel == 1)
            {
                // Level-1 rules: each component not coded 'N', including a null code, needs its
                // condition. Chimney_Condition uses the typed field, while the cone, channel and
                // bench conditions test presence in the JSON.
                if (Chimney_Present != "N" && Chimney_Condition == null)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Chimney_Condition", null, "MISSING_REQUIRED_VALUE", "Chimney_Condition is required when inspection level is 1 and Chimney_Present is not N.");
                }

                if (Cone_Type != "N" && !inspectionJson.Has("Cone_Condition"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Cone_Condition", "null", "MISSING_REQUIRED_VALUE", "Cone_Condition is required when inspection level is 1 and Cone_Type is not 'N'.");
                }

                if (Channel_Installed != "N" && !inspectionJson.Has("Channel_Condition"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Channel_Condition", "null", "MISSING_REQUIRED_VALUE", "Channel_Condition is required when inspection level is 1 and Channel_Installed is not 'N'.");
                }

                if (Bench_Present != "N" && !inspectionJson.Has("Bench_Condition"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Bench_Condition", "null", "MISSING_REQUIRED_VALUE", "Bench_Condition is required when inspection level is 1 and Bench_Present is not 'N'.");
                }
            }

            // Applies at every level for completed inspections whenever the cover is not flagged
            // missing.
            if (!Cover_Condition_Missing && Cover_Frame_Fit == null)
            {
                output.AddError("MACP_Inspections", InspectionID, "Cover_Frame_Fit", "null", "MISSING_REQUIRED_VALUE", "Cover_Frame_Fit is required when Cover_Condition_Missing is 0.");
            }


            // The level-1 list is used only for exactly 1; level 2, null and any other number
            // require the 21 level-2 fields. Each absent one gets its own error, and a null level
            // prints as empty text in the message.
            foreach (string field in InspectionLevel == 1 ? FieldsRequiredForLevel1 : FieldsRequiredForLevel2)
            {
                if (!inspectionJson.Has(field))
                {
                    output.AddError("MACP_Inspections", InspectionID, field, "null", "MISSING_REQUIRED_VALUE", $"{field} is required when inspection level is {InspectionLevel}.");
                }
            }

            // Ring types 'A' or 'S' need at least one true ring flag, and Ring_Condition_Sound
            // counts; other types, including null, skip this rule.
            if (Adjustment_Ring_Type == "A" || Adjustment_Ring_Type == "S")
            {
                if (!RingConditionFields.Select(field => inspectionJson[field]?.Value<bool>() ?? false).Any((element) => element == true))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Adjustment_Ring_Type", Adjustment_Ring_Type, "MISSING_REQUIRED_VALUE", $"At least one Ring_Condition field must be 1 when Adjustment_Ring_Type is {Adjustment_Ring_Type}.");
                }
            }

            // The five non-Sound ring flags; any true one conflicts with Ring_Condition_Sound and
            // is reported on its own field.
            var ringConditionNotSound = new List<string> { "Ring_Condition_Broken", "Ring_Condition_Corroded", "Ring_Condition_Cracked", "Ring_Condition_Leaking", "Ring_Condition_PoorInstall" };
            if (Ring_Condition_Sound)
            {
                foreach (string field in ringConditionNotSound)
                {
                    if (inspectionJson[field]?.Value<bool>() ?? false)
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, "true", "INVALID_VALUE", $"{field} must be 0 when Ring_Condition_Sound is 1.");
                    }
                }
            }

            // True when any insert flag, Sound included, is true in the JSON, with absent flags
            // counted as false. Computed once and used by both insert blocks below.
            bool isInsertMaterial = InsertConditionFields.Select(field => inspectionJson[field]?.Value<bool>() ?? false).Any((element) => element == true);
            // These insert rules apply only when Cover_Insert_Material is present in the JSON: 'N'
            // needs every insert flag false, while any other material needs a flag at level 2 and
            // forbids defect flags alongside Sound.
            if (inspectionJson.Has("Cover_Insert_Material"))
            {
                // Cover_Insert_Material is None
                if (Cover_Insert_Material == "N") // None
                {
                    if (isInsertMaterial)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Cover_Insert_Material", "null", "MISSING_REQUIRED_VALUE", $"All Insert_Condition fields must be 0 when Cover_Insert_Material is N.");
                    }
                }
                else
                {
                    var insertConditionNotSound = new List<string> { "Insert_Condition_Cracked", "Insert_Condition_Corroded", "Insert_Condition_InsertFell", "Insert_Condition_Leaking", "Insert_Condition_PoorlyFitting" };
                    // At level 2 this error and the later level-2 insert error both fire for a
                    // non-'N' material with no flags, so such an inspection receives both
                    // messages.
                    if (!isInsertMaterial && InspectionLevel == 2)
                    {
                        output.AddError("MACP_Inspections", InspectionID, "Insert_Condition_Fields", "null", "MISSING_REQUIRED_VALUE", $"At least one Insert_Condition field must be 1 when Cover_Insert_Material is M, P or Z.");
                    }

                    // Sound conflicts with each of the five defect flags; every true one is
                    // reported separately.
                    if (Insert_Condition_Sound)
                    {
                        foreach (string field in insertConditionNotSound)
                        {
                            if (inspectionJson[field]?.Value<bool>() ?? false)
                            {
                                output.AddError("MACP_Inspections", InspectionID, field, "true", "INVALID_VALUE", $"{field} must be 0 when Insert_Condition_Sound is 1.");
                            }
                        }
                    }
                }
            }

            // Applies whether or not Cover_Insert_Material is in the JSON: a null material is not
            // 'N', so a level-2 inspection with no material and no insert flags is also reported.
            if (InspectionLevel == 2)
            {
                if (Cover_Insert_Material?.ToUpper() != "N" && !isInsertMaterial)
                {
                    output.AddError("MACP_Inspections", InspectionID, "Insert_Condition_Fields", "null", "MISSING_REQUIRED_VALUE", $"At least one Insert_Condition field must be 1 when inspection level is 2.");
                }
            }

            // Channel_Installed 'N' forbids a Channel_Material key in the JSON, at any level.
            if (Channel_Installed == "N" && inspectionJson.Has("Channel_Material"))
            {
                output.AddError("MACP_Inspections", InspectionID, "Channel_Material", Channel_Material, "INVALID_VALUE", "Channel_Material must not have a value when Channel_Installed is 'N'.");
            }

            // Level-2 frame rules while the frame is not flagged missing: the three FrameFields
            // and both clear-opening dimensions must be present, each absent one reported on its
            // own.
            if (InspectionLevel == 2 && !Frame_Condition_Missing)
            {
                foreach (string field in FrameFields)
                {
                    if (!inspectionJson.Has(field))
                    {
                        output.AddError("MACP_Inspections", InspectionID, field, "null", "MISSING_REQUIRED_VALUE", $"{field} is required when Frame_Condition_Missing is 0 and InspectionLevel is 2.");
                    }
                }

                if (!inspectionJson.Has("Frame_Clear_Open_Diam"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Frame_Clear_Open_Diam", "null", "MISSING_REQUIRED_VALUE", "Frame_Clear_Open_Diam is required when Frame_Condition_Missing is 0 and InspectionLevel is 2.");
                }

                if (!inspectionJson.Has("Frame_Clear_Open_Width"))
                {
                    output.AddError("MACP_Inspections", InspectionID, "Frame_Clear_Open_Width", "null", "MISSING_REQUIRED_VALUE", "Frame_Clear_Open_Width is required when Frame_Condition_Missing is 0 and InspectionLevel is 2.");
                }
            }
        }

        /// <summary>
        /// Pattern for fields where one field means there should be something for at least one of the
        /// input fields.
        /// </summary>
        /// <param name="conditionFields">
        /// A list of field strings whose consistency is checked against conditionMissingValue.
        /// Validation failures are raised against fields in the list.
        /// </param>
        /// <param name="conditionMissingValue">
        /// When True, each condition in list should be 0.
        /// When False, the conditionFields should be checked for at least one to be True.
        /// </param>
        /// <param name="conditionName">
        /// The string used to name the general group of properties for the error messages.
        /// </param>
        /// <param name="inspectionJson">The inspection as read from the input.</param>
        /// <param name="output">Receives the validation errors.</param>
        /// <param name="completed">Whether the inspection status is a completed one.</param>
        private void ValidateConditionFieldsConsistency(List<string> conditionFields, bool? conditionMissingValue, string conditionName, JObject inspectionJson, ValidationOutput output, bool completed)
        {
            // Reads each listed flag from the JSON with absent treated as false; conditionsPresent
            // is true when at least one is set.
            List<bool> allConditions = new List<bool>();
            foreach (var field in conditionFields)
            {
                allConditions.Add(inspectionJson[field]?.Value<bool>() ?? false);
            }
            bool conditionsPresent = allConditions.Any((element) => element == true);

            // All three callers pass plain bool fields, so this null test always passes for them.
            if (conditionMissingValue != null)
            {
                // When the missing flag is 1, none of the conditions should be flagged 1
                if (conditionMissingValue == true)
                {
                    // With the missing flag set, each true listed flag is reported separately with
                    // its JSON value. Example: Cover_Condition_Missing 1 with
                    // Cover_Condition_Sound 1 raises one error on Cover_Condition_Sound.
                    foreach (string field in conditionFields)
                    {
                        if (inspectionJson[field]?.Value<bool>() ?? false)
                        {
                            output.AddError("MACP_Inspections", InspectionID, field, inspectionJson[field]?.Value<string>(), "INVALID_VALUE", $"{field} must be 0 when {conditionName}_Missing is 1.");
                        }
                    }
                }
                else
                {
                    // When the missing flag is 0, at least one of the conditions should be flagged 1
                    if (conditionMissingValue == false && completed && !conditionsPresent)
                    {
                        // Seal is exempt when the frame is flagged missing. Example: completed,
                        // Cover_Condition_Missing 0 and every cover flag 0 or absent gives one
                        // error keyed 'Cover_Condition_Missing'.
                        if (!((conditionName == "Seal_Condition" && this.Frame_Condition_Missing)))
                        {
                            output.AddError("MACP_Inspections", InspectionID, $"{conditionName}_Missing", "null", "MISSING_REQUIRED_VALUE", $"At least one {conditionName} field must be 1 when {conditionName}_Missing is 0.");
                        }
                    }
                }
            }
        }
    }
}
