/*
 * Declares, once on first use of the type, the column schema for MACP media-inspection records. It
 * is keyed by the Guids MediaID and InspectionID and has two always-required strings of size 255.
 * Each entry has an Id, an alias and a French header. The finished list is assigned to the shared
 * static Fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace EvteVik
{
    public class MACPMediaInspection
    {
        public static readonly List<ValidationField> Fields;

        static MACPMediaInspection()
        {
            var fields = new List<ValidationField>();

            //               Id     Alias      FR          Type             Required       Size
            fields.Add(new ValidationField("MediaID", "MediaID", "MédiaID", FieldType.Guid, Required.Always, null));
            fields.Add(new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always, null));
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
