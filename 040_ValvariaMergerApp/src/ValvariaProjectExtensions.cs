using Dapper;
using Valvaria.Project;

namespace Valvaria.Merger.App
{
    public static class ValvariaProjectExtensions
    {
        /// <summary>
        /// The project's default template (PRJ_DefTemplate_REF of its PROJECT row); null without a
        /// project, a PROJECT row or a template.
        /// </summary>
        public static Guid? GetTemplateId(this IValvariaProject project)
        {
            if (project?.UserDatabase == null)
                return null;
            using var connection = project.UserDatabase.CreateConnection();
            // SQL Server gives a Guid, SQLite the text or the 16 bytes it was stored as.
            return connection.ExecuteScalar<object>("SELECT PRJ_DefTemplate_REF FROM PROJECT") switch
            {
                Guid id => id,
                string text when Guid.TryParse(text, out var id) => id,
                byte[] bytes when bytes.Length == 16 => new Guid(bytes),
                _ => null
            };
        }
    }
}
