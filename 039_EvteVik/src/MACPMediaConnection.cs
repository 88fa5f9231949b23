/*
 * Declares, once on first use of the type, the column schema for MACP media-connection records. It
 * has four entries, all Required.Always: two Guid keys and two strings of size 255. Each entry
 * carries an Id, a second alias and a French header. The list is filled locally and only then
 * published to the shared static Fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace EvteVik
{
    public class MACPMediaConnection
    {
        public static readonly List<ValidationField> Fields;

        static MACPMediaConnection()
        {
            var fields = new List<ValidationField>();

            //               Id     Alias      FR          Type             Required       Size
            fields.Add(new ValidationField("MediaCondID", "MediaCondID", "MédiaConditionID", FieldType.Guid, Required.Always, null));
            fields.Add(new ValidationField("ConnectionID", "ConnectionID", "ConnectionID", FieldType.Guid, Required.Always, null));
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
