/*
 * Declares the column table for custom label rows. Only Field_Name is required; Label and
 * Description are optional strings.
 */
using System.Collections.Generic;

namespace EvteVik
{
    public class PACPCustomLabel
    {
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("Field_Name", "Nombre del Campo", "Nom_du_champ", FieldType.String, Required.Always, 18),
            new ValidationField("Label", "Etiqueta", "Étiquette", FieldType.String, Required.Optional, 255),
            new ValidationField("Description", "Descripción", "Description", FieldType.String, Required.Optional, 255)
        };
    }
}
