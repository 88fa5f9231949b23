/*
 * Turns database reads into API responses. ReadAsync builds a DatabaseReadCommand from the
 * request, streams DatabaseRecord rows from the injected IGenericDatabaseReader, converts each row
 * to a DbRow and yields them in batches, each wrapped in a successful DatabaseReadResponse.
 * ExportToXmlAsync loads a DataSet through the same reader and writes it, and optionally its
 * schema, to XML files. ReadHansenAsync returns the reader's Hansen model. The export and Hansen
 * paths catch exceptions and return a failed ApiResponse, while exceptions raised during ReadAsync
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseReader
{
    /// <summary>
    /// Implements several feature interfaces with one instance, so each interface's calls share the
    /// same logger and reader.
    /// </summary>
    public sealed class DatabaseReaderService : IApiDatabaseReaderService, IApiDatabaseReaderFeature, IApiDatabaseHansenReaderFeature
    {
        /// <summary>
        /// Bounds for the requested batch size; ReadAsync clamps any request value into this range.
        /// </summary>
        private const int MIN_BATCH_SIZE = 100;
        private const int MAX_BATCH_SIZE = 10_000;

        private readonly ILogger _logger;
        private readonly IGenericDatabaseReader _reader;

        public DatabaseReaderService(
            ILogger<DatabaseReaderService> logger,
            IGenericDatabaseReader reader)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _reader = reader ?? throw new ArgumentNullException(nameof(reader));
        }

        /// <inheritdoc />
        public async IAsyncEnumerable<DatabaseReadResponse> ReadAsync(
            DatabaseReadRequest request,
            [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            // Because this is an async iterator, the exception is raised on the first
            // MoveNextAsync, not when ReadAsync is called.
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // A BatchSize of 0 or a negative value becomes 100, and 50000 becomes 10000.
            int batchSize = Math.Clamp(request.BatchSize, MIN_BATCH_SIZE, MAX_BATCH_SIZE);
            DatabaseReadCommand command = ToCommand(request);

            _logger.LogDebug(
                "Reading database rows for request {RequestId} against database type {DatabaseType} (batch size {BatchSize}).",
                request.ApiCall.Id,
                request.Connection?.DatabaseType,
                batchSize);

            long batchIndex = 0;
            string[] fieldNames = null;
            IReadOnlyList<DatabaseColumn> columns = null;
            // The list is pre-sized to the batch size, since a full batch is emitted as soon as it
            // reaches that count.
            List<DbRow> batch = new List<DbRow>(batchSize);

            // await using disposes the reader's enumerator even when the consumer stops early or
            // an exception occurs; the token, including one supplied through WithCancellation, is
            // passed on to the reader.
            await using System.Collections.Generic.IAsyncEnumerator<DatabaseRecord> enumerator = _reader.ReadAsync(command, cancellationToken).GetAsyncEnumerator();
            while (await enumerator.MoveNextAsync().ConfigureAwait(false))
            {
                DatabaseRecord record = enumerator.Current;

                // Field names and columns come from the first record only, which may be a
                // schema-only record without values; later records' names are not compared.
                if (fieldNames == null)
                {
                    fieldNames = record.FieldNames;
                    columns = record.Columns;
                }

                // Schema-only records add no row but still supply the schema above, so an empty
                // result keeps its column shape.
                if (record.HasValues)
                {
                    batch.Add(ToRow(record));

                    if (batch.Count >= batchSize)
                    {
                        yield return NewResponse(request, fieldNames, columns, batch, batchIndex++, isLast: false);
                        // A new list is needed because the yielded response keeps a reference to
                        // the previous one; clearing it would empty a batch already handed out.
                        batch = new List<DbRow>(batchSize);
                    }
                }
            }

            // A final response with IsLast set is always yielded, even when it has no rows. With
            // batch size 100, 250 rows give batches 0 and 1 of 100 rows each and a last batch 2 of
            // 50 rows; 200 rows give a last batch 2 with no rows. If the reader yields nothing,
            // field names are empty.
            yield return NewResponse(request, fieldNames ?? Array.Empty<string>(), columns, batch, batchIndex, isLast: true);
        }

        /// <inheritdoc />
        public async Task<DatabaseExportToXmlResponse> ExportToXmlAsync(
            DatabaseExportToXmlRequest request,
            CancellationToken cancellationToken = default)
        {
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            if (string.IsNullOrWhiteSpace(request.XmlFilePath))
            {
                throw new ArgumentException("XmlFilePath is required.", nameof(request));
            }

            _logger.LogDebug(
                "Exporting database to XML file '{XmlFilePath}' for request {RequestId}.",
                request.XmlFilePath,
                request.ApiCall.Id);

            DataSet dataSet;
            try
            {
                // A null DataSet is treated as a failed connection, not as an exception.
                dataSet = await _reader.GetDataSetAsync(
                    request.Connection,
                    request.CommandTimeoutSeconds,
                    cancellationToken).ConfigureAwait(false);

                if (dataSet == null)
                {
                    return new DatabaseExportToXmlResponse
                    {
                        ApiCall = new ApiResponse
                        {
                            IsSuccess = false,
                            Message = "Failed to create and open database connection, and retrieve dataset from database.",
                            RequestId = request.ApiCall.Id
                        },
                        TablesExported = 0,
                        RowsExported = 0
                    };
                }

                // Optional schema file written next to the data.
				if (!string.IsNullOrWhiteSpace(request.XmlSchemaFilePath))
				{
                    // The schema file is written before the data file, so an error here prevents
                    // the data file from being written.
                    dataSet.WriteXmlSchema(request.XmlSchemaFilePath);
                }

                dataSet.WriteXml(request.XmlFilePath);
            }
            catch (Exception ex)
            {
                // Any failure while loading or writing is logged and reported as a failed response
                // with zero counts; it does not propagate.
                _logger.LogError(
                    ex,
                    "Failed to export database to XML for request {RequestId}.",
                    request.ApiCall.Id);

                return new DatabaseExportToXmlResponse
                {
                    ApiCall = new ApiResponse
                    {
                        IsSuccess = false,
                        Message = ex.Message,
                        RequestId = request.ApiCall.Id
                    },
                    TablesExported = 0,
                    RowsExported = 0
                };
            }

            // RowsExported is the sum over all tables, for example 3 tables with 10, 0 and 5 rows
            // give 15.
            int rowsExported = dataSet.Tables.Cast<DataTable>().Sum(t => t.Rows.Count);

            return new DatabaseExportToXmlResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = true,
                    Message = "Database exported to XML successfully.",
                    RequestId = request.ApiCall.Id
                },
                TablesExported = dataSet.Tables.Count,
                RowsExported = rowsExported
            };
        }

        #region Mapping

        /// <summary>
        /// Copies the request into a reader command; a missing parameter list becomes an empty
        /// list, and a parameter without a value gets a null Value.
        /// </summary>
        private static DatabaseReadCommand ToCommand(DatabaseReadRequest request)
        {
            List<DatabaseParameter> parameters = new List<DatabaseParameter>();

            if (request.Parameters != null)
            {
                foreach (DbQueryParameter parameter in request.Parameters)
                {
                    parameters.Add(new DatabaseParameter(parameter.Name, parameter.Value?.ToObject()));
                }
            }

            return new DatabaseReadCommand
            {
                Connection = request.Connection,
                CommandText = request.CommandText,
                Parameters = parameters,
                CommandTimeoutSeconds = request.CommandTimeoutSeconds
            };
        }

        /// <summary>
        /// Converts each raw value with DbValue.FromObject, keeping the record's value order so
        /// positions line up with FieldNames.
        /// </summary>
        private static DbRow ToRow(DatabaseRecord record)
        {
            DbRow row = new DbRow();

            foreach (object value in record.Values)
            {
                row.Values.Add(DbValue.FromObject(value));
            }

            return row;
        }

        /// <summary>
        /// Every batch response reports success and gets its own copy of the field names and a
        /// fresh column list, so responses share no field or column lists.
        /// </summary>
        private static DatabaseReadResponse NewResponse(
            DatabaseReadRequest request,
            IEnumerable<string> fieldNames,
            IReadOnlyList<DatabaseColumn> columns,
            List<DbRow> rows,
            long batchIndex,
            bool isLast)
        {
            return new DatabaseReadResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = true,
                    Message = "Rows retrieved successfully.",
                    RequestId = request.ApiCall.Id
                },
                FieldNames = new List<string>(fieldNames),
                Columns = ToColumns(columns),
                Rows = rows,
                BatchIndex = batchIndex,
                IsLast = isLast
            };
        }

        /// <summary>
        /// A null column list produces an empty list instead of null.
        /// </summary>
        private static List<DbColumn> ToColumns(IReadOnlyList<DatabaseColumn> columns)
        {
            List<DbColumn> result = new List<DbColumn>();

            if (columns == null)
            {
                return result;
            }

            foreach (DatabaseColumn column in columns)
            {
                result.Add(new DbColumn
                {
                    Name = column.Name,
                    Size = column.Size,
                    DataTypeName = column.DataTypeName
                });
            }

            return result;
        }

        #endregion

        /// <inheritdoc />
        public async Task<DatabaseHansenReadResponse> ReadHansenAsync(DatabaseHansenReadRequest request, CancellationToken cancellationToken = default)
        {
            // Same argument rule as the other entry points: a missing request or ApiCall throws
            // before anything is logged or read.
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            _logger.LogDebug(
                "Reading Hansen database for request {RequestId}.",
                request.ApiCall.Id);

            TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities.HansenStandardModel model;
            try
            {
                model = await _reader.ReadHansenAsync(request.Connection, cancellationToken).ConfigureAwait(false);
                // A null model is reported as a failed connection with a null Model.
                if (model == null)
                {
                    return new DatabaseHansenReadResponse
                    {
                        ApiCall = new ApiResponse
                        {
                            IsSuccess = false,
                            Message = "Failed to create and open database connection, and retrieve Hansen model from database.",
                            RequestId = request.ApiCall.Id
                        },
                        Model = null
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the reader are logged and turned into a failed response carrying
                // the exception message.
                _logger.LogError(
                    ex,
                    "Failed to read Hansen database for request {RequestId}.",
                    request.ApiCall.Id);

                return new DatabaseHansenReadResponse
                {
                    ApiCall = new ApiResponse
                    {
                        IsSuccess = false,
                        Message = ex.Message,
                        RequestId = request.ApiCall.Id
                    },
                    Model = null
                };
            }

            return new DatabaseHansenReadResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = true,
                    Message = "Hansen model retrieved successfully.",
                    RequestId = request.ApiCall.Id
                },
                Model = model
            };
        }
    }
}
