using System;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Monitoring
{
    /// <summary>
    /// The audit trail of a project: each entry is a USRLOG row of type AUDIT in the project's user
    /// database (change type as key, the changed object as record, the source as appendix), and a
    /// line in the program's log.
    /// </summary>
    public static class AuditTrailLogger
    {
        public const string AuditLogType = "AUDIT";

        private static readonly ILogger _logger = Logger.Get(typeof(AuditTrailLogger).Name, VXComponent.VXGeneral);

        /// <summary>
        /// Records an entry in the current project and saves it; without an open project only the
        /// log line is written.
        /// </summary>
        public static void LogAudit(string changeType, string description, string oldValue, string newValue, string relatedObject, string source)
        {
            _logger.Info($"Audit {changeType} ({source}) {relatedObject}: {description}");
            UserDatabase userDatabase = WCProject.CurrentProject?.UserDatabase;
            if (userDatabase == null)
            {
                return;
            }

            userDatabase.ExecuteAction(context => context.USRLOG.AddObject(CreateEntry(changeType, description, oldValue, newValue, relatedObject, source)));
            userDatabase.Commit();
        }

        /// <summary>A new audit entry, not yet added to a context.</summary>
        public static USRLOG CreateEntry(string changeType, string description, string oldValue, string newValue, string relatedObject, string source)
        {
            return new USRLOG
            {
                L_PK = Guid.NewGuid(),
                L_Record_REF = Guid.TryParse(relatedObject, out Guid record) ? record : (Guid?)null,
                L_Key = changeType,
                L_Type = AuditLogType,
                L_DateTime = DateTime.Now,
                L_User = WCProject.MainForm?.LoggedUserName,
                L_Workstation = Environment.MachineName,
                L_Appendix = source,
                L_Result = oldValue + " -> " + newValue,
                L_Memo = description,
            };
        }
    }
}
