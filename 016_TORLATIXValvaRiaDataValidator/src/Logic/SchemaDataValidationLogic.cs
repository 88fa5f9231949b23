/*
 * Validates an XML file against an XSD schema and collects every validation message into a
 * five-column table of Number, Severity, Line, Position and Message. Compare loads the schema,
 * reads the whole document through a validating reader so that each error or warning reaches
 * ValidationEventHandlerDt, and returns the table; the handler shares errorCounter and the table
 * with Compare.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace TORLATIX.ValvaRia.DataValidator.Logic
{
    /// <summary>
    /// this start the schema validation
    /// </summary>
    public class SchemaDataValidationLogic
    {
        /// <summary>
        /// Reset to zero by each Compare, so Number restarts at 1 for every file even when rows
        /// accumulate in a shared table.
        /// </summary>
        private int errorCounter;
        private DataTable ved;

        public SchemaDataValidationLogic()
        {
            ved = new DataTable();
            ved.Columns.Add("Number", typeof(int));
            ved.Columns.Add("Severity");
            ved.Columns.Add("Line");
            ved.Columns.Add("Position");
            ved.Columns.Add("Message");
        }

        /// <summary>
        /// the one that add entries to an already existing dt
        /// </summary>
        public SchemaDataValidationLogic(DataTable validationErrorsDt)
        {
            // The given table must have columns that accept the five values the handler adds, in
            // the same order.
            ved = validationErrorsDt;
        }

        /// <summary>
        /// Compare file data with the given XML Schema.
        /// </summary>
        /// <param name="file">XML File name</param>
        /// <param name="schemaFile">Schema File name</param>
        /// <returns>Result of validation</returns>
        public DataTable Compare(string file, string schemaFile)
        {
            errorCounter = 0;
            StreamReader streamReader = new StreamReader(schemaFile);

            XmlSchema schema = new XmlSchema();
            // Schema parsing problems go to the same handler, so they appear in the table too.
            schema = XmlSchema.Read(streamReader, ValidationEventHandlerDt);

            if (streamReader != null)
                streamReader.Close();
            if (schema != null)
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.Schemas.Add(schema);
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationEventHandler += ValidationEventHandlerDt;
                // With character checking off, invalid XML characters don't raise messages.
                settings.CheckCharacters = false;
                settings.ConformanceLevel = ConformanceLevel.Document;
                XmlReader reader = XmlReader.Create(file, settings);

                // Reading to the end is what drives validation; the nodes themselves are
                // discarded.
                while (reader.Read())
                { /* keep validating... */ }

                if (reader != null)
                    reader.Close();
                settings.ValidationEventHandler -= ValidationEventHandlerDt;
            }
            return ved;
        }

        private void ValidationEventHandlerDt(object sender, ValidationEventArgs e)
        {
            this.errorCounter++;
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    ved.Rows.Add(new Object[] { this.errorCounter, "Error", (e.Exception.LineNumber - 1).ToString(), e.Exception.LinePosition.ToString(), e.Message });
                    break;

                case XmlSeverityType.Warning:
                    ved.Rows.Add(new Object[] { this.errorCounter, "Warning", (e.Exception.LineNumber - 1).ToString(), e.Exception.LinePosition.ToString(), e.Message });
                    break;

                default:
                    break;
            }
        }
    }
}
