/*
 * Creates the project database API only for a connection that is not null and has the project
 * schema type. Otherwise it returns a failed result: a wrapped ArgumentNullException for null, or
 * a message for any other schema.
 */
using System;
using ValvaRia.API.Data.ProjectDatabase.Helpers;
using ValvaRia.API.Shared;


namespace ValvaRia.API.Data.ProjectDatabase
{
    public class ValvaRiaAPIDataProjectDatabase
    {
        public static APICallResult<ValvaRiaProjectDatabaseAPI> GetApi(ValvaRiaDbConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
            {
                return
                   new APICallResult<ValvaRiaProjectDatabaseAPI>(
                       false,
                       ValvaRiaAPIException.New(new ArgumentNullException(nameof(connectionInfo))));
            }
            // Any other schema type is rejected even if the connection itself works.
            if (connectionInfo.SchemaType != DataSchemaTypes.ValvaRiaProject)
            {
                return
                  new APICallResult<ValvaRiaProjectDatabaseAPI>(
                      false,
                      "Api is only available for project databases (database with schema 'WCUSER')");
            }

            return new APICallResult<ValvaRiaProjectDatabaseAPI>(true, new ValvaRiaProjectDatabaseAPI(connectionInfo));
        }

    }
}
