using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace EvteVik
{
    /// <summary>
    /// Field rules for media records tied to a condition; the static list is built once and shared
    /// by every caller, so it must not be modified at runtime.
    /// </summary>
    public class MACPMediaCondition
    {
        public static readonly List<ValidationField> Fields;

        static MACPMediaCondition()
        {
            var fields = new List<ValidationField>();

            //               Id     Alias      FR          Type             Required       Size
            fields.Add(new ValidationField("MediaCondID", "MediaCondID", "MédiaConditionID", FieldType.Guid, Required.Always, null));
            // The condition key is required; its French label reads as a condition ID, so files
            // using the French headers match on that name.
            fields.Add(new ValidationField("ConditionID", "ConditionID", "ConditionID", FieldType.Guid, Required.Always, null));
            fields.Add(new ValidationField("File_Name", "nombre archivo",
                "Numéro de référence de l'image",
                FieldType.String, Required.Always, 255));
            fields.Add(new ValidationField("File_Path", "ubicacion del archivo",
                "Chemin de l'image",
                FieldType.String, Required.Always, 255));

            Fields = fields;
        }
    }
}
