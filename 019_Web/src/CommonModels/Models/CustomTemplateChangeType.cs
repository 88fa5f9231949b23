/*
 * Kinds of custom template change; numbering starts at 1, so default(0) matches no member.
 */
namespace Web.CommonModels.Models
{
    public enum CustomTemplateChangeType
    {
        Created = 1,
        Deleted
    }
}
