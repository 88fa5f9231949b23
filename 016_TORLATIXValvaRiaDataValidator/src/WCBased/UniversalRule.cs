/*
 * Defines the contract for rules that query a database and return one UniversalValidationResult
 * per failing object: subclasses supply Id, the texts, the SQL and Proceed, and Method lets a
 * subclass switch to another query path. The default GetDataReader opens the connection if it is
 * closed, runs GetSqlQuery, loads the result into a DataProvider before the command's reader is
 * closed, and returns that provider as the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    public abstract class UniversalRule
    {
        public String Method { get; set; }

        public abstract Int32 Id { get; }

        public abstract String Description { get; set; }

        public abstract String FailureText { get; set; }

        protected virtual IDataReader GetDataReader(IDbConnection dbConnection, Guid? inspPk)
        {
            DataProvider dataProvider = new DataProvider();
            String sqlQuery = GetSqlQuery();

            if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();
            using (IDbCommand command = dbConnection.CreateCommand())
            {
                command.CommandText = sqlQuery;
                using (IDataReader reader = command.ExecuteReader())
                {
                    dataProvider.FromDataReader(reader, 0, null, true);
                    reader.Close();
                }
            }

            return dataProvider;
        }

        protected abstract String GetSqlQuery();

        public abstract IEnumerable<UniversalValidationResult> Proceed(IDbConnection dbConnection, Guid? inspPk);
    }

    public class UniversalValidationResult
    {
        public Guid MainObjectPK { get; set; }

        public String MainObjectText { get; set; }

        public Int32 RuleId { get; set; }

        public String RuleFauilureText { get; set; }
    }
}
