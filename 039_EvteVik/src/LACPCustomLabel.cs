/*
 * Declares the validation schema for LACP custom-label rows as data only. It has a mandatory
 * Field_Name of at most 18 characters and optional Label and Description columns of up to 255.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace EvteVik
{
    public class LACPCustomLabel
    {
        #region Fields

        /// <summary>
        /// Unlike the custom-field schema, this list has no Guid key columns. Field_Name is the
        /// only mandatory entry, and each length limit is the positional argument following mode.
        /// </summary>
        public readonly static List<ValidationField> Fields = new List<ValidationField> {
            new ValidationField(                    // 4.7
                dbName: "Field_Name",               // FieldName
                misName: "Nombre_Campo",            // Nombre_Campo
                uiName: "Nom_du_champ",             // Nom_du_champ
                type: FieldType.String,             // VARCHAR(18)
                mode: Required.Always,
                18
            ),
            new ValidationField(                    // 4.7
                dbName: "Label",                    // Label
                misName: "Etiqueta",                // Etiqueta
                uiName: "Étiquette",                // Étiquette
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Description",              // Description
                misName: "Descripción",             // Descripción
                uiName: "Description",              // Description
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
        };

        #endregion

    }
}
