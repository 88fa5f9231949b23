/*
 * Declares the validation schema for LACP custom-field rows as data only. It starts with two
 * mandatory Guid columns, CustomID and InspectionID, followed by ten optional free-text columns.
 * The class holds no logic and no instance members. Its single static list describes each column
 * for code that reads ValidationField entries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// Only the static list below is declared; instances carry no data.
    /// </summary>
    public class LACPCustomField
    {
        #region Fields

        /// <summary>
        /// Every entry gives the database column name, a Spanish misName and a French uiName, so
        /// the three spellings of the same column differ. The ten custom columns share one pattern:
        /// String type, optional, and a trailing 255 passed by position after the named arguments.
        /// C# accepts that because each named argument sits in its own position, and the 255 binds
        /// to the parameter following mode. The two ID columns are Required.Always and Guid-typed,
        /// so both must hold a Guid. Any custom column can be left empty. The numbering runs from
        /// One to Ten in both naming schemes.
        /// </summary>
        public readonly static List<ValidationField> Fields = new List<ValidationField> {
            new ValidationField(                    // 4.7
                dbName: "CustomID",                 // 16
                misName: "CustomID",                // 16
                uiName: "ChampID",                  // ChampID
                type: FieldType.Guid,               // Guid
                mode: Required.Always
            ),
            new ValidationField(                    // 4.7
                dbName: "InspectionID",             // 16
                misName: "InspectionID",            // 16
                uiName: "InspectionID",             // InspectionID
                type: FieldType.Guid,               // Guid
                mode: Required.Always
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_One",         // CustomField1
                misName: "Campo_Personalizado_Uno", // CustomField1
                uiName: "Champ personnalisé 1",     // CustomField1
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Two",         // CustomField2
                misName: "Campo_Personalizado_Dos", // CustomField2
                uiName: "Champ personnalisé 2",     // CustomField2
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Three",         // CustomField3
                misName: "Campo_Personalizado_Tres", // CustomField3
                uiName: "Champ personnalisé 3",     // CustomField3
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Four",         // CustomField4
                misName: "Campo_Personalizado_Cuatro", // CustomField4
                uiName: "Champ personnalisé 4",     // CustomField4
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Five",         // CustomField5
                misName: "Campo_Personalizado_Cinco", // CustomField5
                uiName: "Champ personnalisé 5",     // CustomField5
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Six",         // CustomField6
                misName: "Campo_Personalizado_Seis", // CustomField6
                uiName: "Champ personnalisé 6",     // CustomField6
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Seven",         // CustomField7
                misName: "Campo_Personalizado_Siete", // CustomField7
                uiName: "Champ personnalisé 7",     // CustomField7
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Eight",         // CustomField8
                misName: "Campo_Personalizado_Ocho", // CustomField8
                uiName: "Champ personnalisé 8",     // CustomField8
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Nine",         // CustomField9
                misName: "Campo_Personalizado_Nueve", // CustomField9
                uiName: "Champ personnalisé 9",     // CustomField9
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
            new ValidationField(                    // 4.7
                dbName: "Custom_Field_Ten",         // CustomField10
                misName: "Campo_Personalizado_Diez", // CustomField10
                uiName: "Champ personnalisé 10",     // CustomField10
                type: FieldType.String,             // VARCHAR(255)
                mode: Required.Optional,
                255
            ),
        };

        #endregion

    }
}
