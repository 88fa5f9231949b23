/*
 * Reads section rows and 3D measurement rows from a project database into geometry objects for
 * validation. Both public methods pass a SELECT to Read, which opens the connection if needed and
 * calls a handler for each row. The handler copies every column into the geometry's Attributes
 * with Fill. It then takes the id, the key or parent id, and the WKT text from those attributes.
 * The results are fully read into lists before they are returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders
{
    /// <summary>
    /// Geometries of a project database: the sections (OBJ_Shape_WKT) and their 3D measurements
    /// (SECMES rows of type 3DGS, the measured points in MES_TxtValues) that are not deleted.
    /// Opens the connection when it is closed and leaves it open.
    /// </summary>
    public class VXProjectDbValidationDataProvider : IValidationDataProvider
    {
        /// <summary>
        /// Supplied by the caller and never disposed here.
        /// </summary>
        private readonly IDbConnection _connection;

        public VXProjectDbValidationDataProvider(IDbConnection connection)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        public IEnumerable<PipelineGeometry> GetPipelineGeometries()
        {
            var geometries = new List<PipelineGeometry>();
            // Only rows whose OBJ_Deleted is NULL are read; identifiers are double-quoted.
            Read("SELECT * FROM \"SECTION\" WHERE \"OBJ_Deleted\" IS NULL", record =>
            {
                var geometry = new PipelineGeometry();
                Fill(geometry, record);
                geometry.Id = ToGuid(geometry.Attributes["OBJ_PK"]);
                // Value yields null for a missing column, and Convert.ToString turns null into an
                // empty string, so Key is never null here.
                geometry.Key = Convert.ToString(Value(geometry, "OBJ_Key"));
                // Anything other than a string, including a missing or NULL column, leaves
                // ShapeWkt null.
                geometry.ShapeWkt = Value(geometry, "OBJ_Shape_WKT") as string;
                geometries.Add(geometry);
            });
            return geometries;
        }

        public IEnumerable<MeasurementGeometry> GetMeasurementGeometries()
        {
            var geometries = new List<MeasurementGeometry>();
            // The join drops measurements whose inspection is deleted, and it adds INS_Section_FK,
            // which links each measurement to its section's OBJ_PK.
            Read("SELECT \"SECMES\".*, \"SECINSP\".\"INS_Section_FK\" FROM \"SECMES\" JOIN \"SECINSP\" ON \"SECMES\".\"MES_Inspection_FK\" = \"SECINSP\".\"INS_PK\" " +
                 "WHERE \"SECMES\".\"MES_Deleted\" IS NULL AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"SECMES\".\"MES_Type\" = '3DGS'", record =>
            {
                var geometry = new MeasurementGeometry();
                // Fill accepts the MeasurementGeometry as a PipelineGeometry, so it gets the same
                // column copy.
                Fill(geometry, record);
                geometry.Id = ToGuid(geometry.Attributes["MES_PK"]);
                geometry.PipelineId = ToGuid(geometry.Attributes["INS_Section_FK"]);
                geometry.ShapeWkt = Value(geometry, "MES_TxtValues") as string;
                geometries.Add(geometry);
            });
            return geometries;
        }

        private void Read(string sql, Action<IDataRecord> handle)
        {
            // Only a Closed connection is opened; an already open one is reused, and neither is
            // closed afterwards.
            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
            using (IDbCommand command = _connection.CreateCommand())
            {
                command.CommandText = sql;
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The handler receives the reader itself, so it must copy values out
                        // before the next Read; Fill does that.
                        handle(reader);
                    }
                }
            }
        }

        private static void Fill(PipelineGeometry geometry, IDataRecord record)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
                object value = record.GetValue(i);
                // DBNull becomes null, so callers only need to test for null.
                geometry.Attributes[record.GetName(i)] = value == DBNull.Value ? null : value;
            }
        }

        private static object Value(PipelineGeometry geometry, string name)
        {
            return geometry.Attributes.TryGetValue(name, out object value) ? value : null;
        }

        /// <summary>
        /// Accepts a Guid, a 16-byte array (read in the Guid(byte[]) byte order) or GUID text.
        /// Anything else, including null, gives Guid.Empty; for example, "abc" gives Guid.Empty.
        /// </summary>
        private static Guid ToGuid(object value)
        {
            switch (value)
            {
                case Guid guid:
                    return guid;
                case byte[] bytes when bytes.Length == 16:
                    return new Guid(bytes);
                case string text when Guid.TryParse(text, out Guid parsed):
                    return parsed;
                default:
                    return Guid.Empty;
            }
        }
    }
}
