/*
 * Reads an OLE DB inspection database into one HansenStandardModel. ParseInputIntoStandardModel
 * opens the connection, loads the OPERATOR, INFO and RETURNINFO tables plus every two-column
 * CODE/DESCRIPT table, then uses the first INFO row's CompCode to decide whether CCTVFLEX and
 * NEWSCTV rows become laterals, sections or nothing. Each section row pulls its extended record,
 * its observations and each observation's images through further queries on the same connection,
 * run while the outer reader is still open. NEWSCTV rows are copied into the same types as
 * CCTVFLEX rows through reflection and flagged with IsFromNewSCTV.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Models;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;
using CalveFen.Api.DataServices.DatabaseReader;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DataExchange.Hansen;

internal class HansenModelParser
{
    private readonly DataConnectionInfo _dataConnectionInfo;

    public HansenModelParser(DataConnectionInfo dataConnectionInfo)
    {
        _dataConnectionInfo = dataConnectionInfo ?? throw new ArgumentNullException(nameof(dataConnectionInfo));
    }

    /// <summary>
    /// Always returns the model it creates, even though the return type is nullable; connection and
    /// query errors propagate to the caller.
    /// </summary>
    public async Task<HansenStandardModel?> ParseInputIntoStandardModel()
    {
        var returnModel = new HansenStandardModel();
        var connectionFactory = new DbConnectionFactory();

        using (OleDbConnection con = connectionFactory.Create<OleDbConnection>(_dataConnectionInfo))
        {

            await con.OpenAsync();

            // The lookup tables must load before the switches below, because objType is taken from
            // the INFO list this call fills.
            SetCodeLookupTables(con, returnModel);

            // Stays empty when there is no INFO table or it has no rows; then neither switch
            // matches and Laterals and Sections are left as the model created them.
            var objType = string.Empty;

            var info = returnModel.Infos.FirstOrDefault();
            if (info != null)
            {
                objType = info.CompCode;
                returnModel.ProjectNumber = info.Project;
                returnModel.Country = info.Country;
            }

            using var cmd = con.CreateCommand();
            cmd.CommandText = "SELECT * FROM CCTVFLEX";

            using (DbDataReader reader = await cmd.ExecuteReaderAsync())
            {
                // Example: CompCode "STSL" sends every CCTVFLEX row to Laterals and "SMN" sends
                // them to Sections, while "SMH", "STMH" and any unlisted code read nothing from
                // the result set.
                switch (objType)
                {
                    case "SSL":
                    case "STSL":
                        returnModel.Laterals = reader.Select(reader =>
                        {
                            return SetSectionFromDataReader(reader, con);
                        }).ToList();
                        break;
                    case "SMN":
                    case "STMN":
                        returnModel.Sections = reader.Select(reader =>
                        {
                            return SetSectionFromDataReader(reader, con);
                        }).ToList();
                        break;
                    case "SMH":
                    case "STMH":
                        break;
                }

            }

            // The command is re-executed only after the first reader's using block has closed it,
            // and the NEWSCTV rows are appended to whichever list the first query filled.
            cmd.CommandText = "SELECT * FROM NEWSCTV";

            using (DbDataReader reader = await cmd.ExecuteReaderAsync())
            {
                switch (objType)
                {
                    case "SSL":
                    case "STSL":
                        returnModel.Laterals.AddRange(reader.Select(reader =>
                        {
                            return SetNewSectionFromDataReader(reader, con);
                        }).ToList());
                        break;
                    case "SMN":
                    case "STMN":
                        returnModel.Sections.AddRange(reader.Select(reader =>
                        {
                            return SetNewSectionFromDataReader(reader, con);
                        }).ToList());
                        break;
                    case "SMH":
                    case "STMH":
                        break;
                }
            }
        }

        return returnModel;
    }

    private static void SetCodeLookupTables(OleDbConnection con, HansenStandardModel hansenModel)
    {
        // The four-element array of nulls leaves catalog, schema, table and column unrestricted,
        // so every column of every table is listed; grouping by TABLE_NAME lets each table's
        // column count and names be checked.
        var tableDictionary = con.GetSchema("Columns", new string[4])
        .AsEnumerable()
        .GroupBy(t => t.Field<string>("TABLE_NAME"))
        .ToDictionary(t => t.Key, t => t.ToList());

        // Missing fixed tables become empty lists, so later code such as Infos.FirstOrDefault()
        // runs without null checks.
        if (tableDictionary.ContainsKey("OPERATOR"))
        {
            hansenModel.Operators = GetLookupTable<Operator>(con, "OPERATOR");
        }
        else
        {
            hansenModel.Operators = new List<Operator>();
        }

        if (tableDictionary.ContainsKey("INFO"))
        {
            hansenModel.Infos = GetLookupTable<HansenInfo>(con, "INFO");
        }
        else
        {
            hansenModel.Infos = new List<HansenInfo>();
        }

        if (tableDictionary.ContainsKey("RETURNINFO"))
        {
            hansenModel.ReturnInfos = GetLookupTable<HansenReturnInfo>(con, "RETURNINFO");
        }
        else
        {
            hansenModel.ReturnInfos = new List<HansenReturnInfo>();
        }

        // A table counts as a code table only with exactly two columns named CODE and DESCRIPT in
        // either order, compared after upper-casing; e.g. a table "ObsCode" with columns Code and
        // Descript is stored under key "OBSCODE". Two table names that differ only in case would
        // give the same key and make Add throw.
        foreach (var item in tableDictionary.Where(t => t.Value.Count == 2))
        {
            var firstColumnName = item.Value[0].Field<string>("COLUMN_NAME").ToUpper();
            var secondColumnName = item.Value[1].Field<string>("COLUMN_NAME").ToUpper();

            if ((firstColumnName == "CODE" && secondColumnName == "DESCRIPT") ||
                (secondColumnName == "CODE" && firstColumnName == "DESCRIPT"))
            {
                hansenModel.CodeTables.Add(item.Key.ToUpper(), GetLookupTable<CodeLookup>(con, item.Key));
            }
        }
    }

    /// <summary>
    /// Reads every row of the named table into a new T each; a table with no rows yields an empty
    /// list.
    /// </summary>
    private static List<T> GetLookupTable<T>(OleDbConnection con, string table) where T : BaseAccessDataExchangeModel, new()
    {
        List<T>? returnValue = null;
        using (OleDbCommand cmd = con.CreateCommand())
        {
            cmd.CommandText = $"SELECT * FROM {table}";

            using (OleDbDataReader rs = cmd.ExecuteReader())
            {
                returnValue = rs.Select(reader =>
                {
                    return reader.SetModelFromReader<T>();
                }).ToList();
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Reads the same NEWSCTV row twice, once as the section and once as NewSectionExtendedHansen,
    /// whose SCTV properties are copied into a SectionExtendedHansen so both source tables produce
    /// the same extended type.
    /// </summary>
    private static SectionHansen SetNewSectionFromDataReader(IDataReader reader, OleDbConnection dbConnection)
    {
        var section = reader.SetModelFromReader<SectionHansen>();

        var newSection = reader.SetModelFromReader<NewSectionExtendedHansen>();
        section.SectionExtended = ConvertTo<SCTV, SectionExtendedHansen>(newSection);

        // The OLE DB provider binds ? placeholders by position, so the parameter name below is
        // only a label. The left join keeps observations whose OBCODE has no OBSCODE row, with a
        // null description, and rows come ordered by RELDISTFR then OFFSET.
        var filter = "SELECT [OBSCODE.DESCRIPT], NEWSMFO.* FROM NEWSMFO LEFT JOIN OBSCODE ON OBSCODE.CODE = NEWSMFO.OBCODE WHERE INSPNO = ? ORDER BY RELDISTFR, OFFSET";
        var smfoCommand = new OleDbCommand(filter, dbConnection);
        // A null INSPNO is sent as an empty string rather than as DBNull.
        smfoCommand.Parameters.AddWithValue("@INSPNO", newSection.INSPNO?.ToString() ?? string.Empty);

        using (OleDbDataReader smfoReader = smfoCommand.ExecuteReader())
        {
            section.SectionObservations = smfoReader.Select(dataReader =>
            {
                return ConvertTo<SMFO, SectionObservationHansen>(SetNewSectionObservationFromDataReader(dataReader, dbConnection));
            }).ToList();
        }

        section.IsFromNewSCTV = true;
        return section;
    }

    /// <summary>
    /// Copies the properties of TBase from newSec into a new TTarget.
    /// </summary>
    private static TTarget ConvertTo<TBase, TTarget>(TBase newSec) where TTarget : TBase, new()
    {
        TTarget returnValue = new TTarget();

        var baseType = typeof(TBase);
        // Copies only the public properties of TBase, inherited ones included, so members declared
        // only on TTarget keep their defaults. Each copied property needs a setter or SetValue
        // throws, and reference-typed values end up shared, not cloned.
        foreach (PropertyInfo prop in baseType.GetProperties())
        {
            prop.SetValue(returnValue, prop.GetValue(newSec, null), null);
        }

        return returnValue;
    }

    private static SectionHansen SetSectionFromDataReader(IDataReader reader, OleDbConnection dbConnection)
    {
        var section = reader.SetModelFromReader<SectionHansen>();

        // Only the first SRCESCTV row with the section's Inspkey is kept; with none,
        // SectionExtended stays null and no back-reference is set.
        using (OleDbDataReader sctvReader = new OleDbCommand($"SELECT * FROM SRCESCTV WHERE INSPKEY = {section.Inspkey}", dbConnection).ExecuteReader())
        {
            section.SectionExtended = sctvReader.Select(SetSectionDetailsFromDataReader).FirstOrDefault();
            if (section.SectionExtended != null)
            {
                // Points the extended record back at its section, so the two objects reference
                // each other.
                section.SectionExtended.CCTVFLEXData = section;
            }
        }

        // The left join keeps observations without a matching OBSCODE row, and the ORDER BY puts
        // them in RELDISTFR then OFFSET order.
        using (OleDbDataReader smfoReader = new OleDbCommand($"SELECT [OBSCODE.DESCRIPT], SRCESMFO.* FROM SRCESMFO LEFT JOIN OBSCODE ON OBSCODE.CODE = SRCESMFO.OBCODE WHERE INSPKEY = {section.Inspkey} ORDER BY RELDISTFR, OFFSET", dbConnection).ExecuteReader())
        {
            section.SectionObservations = smfoReader.Select(dataReader =>
            {
                return SetSectionObservationFromDataReader(dataReader, dbConnection);
            }).ToList();
        }

        return section;
    }

    private static SectionExtendedHansen SetSectionDetailsFromDataReader(IDataReader reader)
    {
        return reader.SetModelFromReader<SectionExtendedHansen>();
    }

    private static NewSectionExtendedHansen SetNewSectionDetailsFromDataReader(IDataReader reader)
    {
        return reader.SetModelFromReader<NewSectionExtendedHansen>();
    }

    private static SectionObservationHansen SetSectionObservationFromDataReader(IDataReader reader, OleDbConnection dbConnection)
    {
        var obs = reader.SetModelFromReader<SectionObservationHansen>();

        // Matches images on both the observation's Inspkey and its Obsid.
        using (OleDbDataReader imgReader = new OleDbCommand($"SELECT * FROM SRCEIMAG WHERE INSPKEY = {obs.Inspkey} AND OBSID = {obs.Obsid} ORDER BY OBSID", dbConnection).ExecuteReader())
        {
            obs.Medias = imgReader.Select(SetImagesFromDataReader).ToList();
        }

        return obs;
    }

    private static NewSectionObservationHansen SetNewSectionObservationFromDataReader(IDataReader reader, OleDbConnection dbConnection)
    {
        var obs = reader.SetModelFromReader<NewSectionObservationHansen>();

        // Same as the SRCEIMAG query for CCTVFLEX observations, but images are matched by INSPNO
        // through a positional parameter instead of by Inspkey.
        var imgCommand = new OleDbCommand($"SELECT * FROM SRCEIMAG WHERE INSPNO = ? AND OBSID = {obs.Obsid} ORDER BY OBSID", dbConnection);
        imgCommand.Parameters.AddWithValue("@INSPNO", obs.INSPNO?.ToString() ?? string.Empty);

        using (OleDbDataReader imgReader = imgCommand.ExecuteReader())
        {
            obs.Medias = imgReader.Select(SetImagesFromDataReader).ToList();
        }

        return obs;
    }

    private static MediaHansen SetImagesFromDataReader(IDataReader reader)
    {
        return reader.SetModelFromReader<MediaHansen>();
    }
}
