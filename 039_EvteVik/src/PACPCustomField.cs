/*
 * Declares the column table for PACP custom-field rows. Each row is keyed by CustomID and linked
 * to an inspection by InspectionID, both required GUIDs. The row carries ten optional free-text
 * columns.
 */
using System.Collections.Generic;

namespace EvteVik
{
    public class PACPCustomField
    {
        /// <summary>
        /// Every custom column takes the same string settings, including the 255 argument also
        /// given to Remarks. Only the names and their Spanish and French forms differ between the
        /// ten entries.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("CustomID", "CustomID", "ChampID", FieldType.Guid, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),

            new ValidationField("Custom_Field_One", "Campo_Personalizado_Uno", "Champ personnalisé 1", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Two", "Campo_Personalizado_Dos", "Champ personnalisé 2", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Three", "Campo_Personalizado_Tres", "Champ personnalisé 3", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Four", "Campo_Personalizado_Cuatro", "Champ personnalisé 4", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Five", "Campo_Personalizado_Cinco", "Champ personnalisé 5", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Six", "Campo_Personalizado_Seis", "Champ personnalisé 6", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Seven", "Campo_Personalizado_Siete", "Champ personnalisé 7", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Eight", "Campo_Personalizado_Ocho", "Champ personnalisé 8", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Nine", "Campo_Personalizado_Nueve", "Champ personnalisé 9", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Ten", "Campo_Personalizado_Diez", "Champ personnalisé 10", FieldType.String, Required.Optional, 255)
        };
    }
}
