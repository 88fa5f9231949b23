/*
 * Implements the Entity Framework Core DbContext logger hook so that nothing is emitted: ShouldLog
 * always answers false, and Log discards whatever it receives.
 */
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Valvaria.Merger.Logging
{
    /// <summary>
    /// Use this to suppress DbContext logs
    /// </summary>
    public class DbContextLogger : IDbContextLogger
    {
        public void Log(EventData eventData)
        {
        }

        public bool ShouldLog(EventId _eventId, Microsoft.Extensions.Logging.LogLevel _logLevel)
        {
            return false;
        }
    }
}
