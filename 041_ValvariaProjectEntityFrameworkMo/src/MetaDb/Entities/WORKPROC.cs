/*
 * Entity class for a work procedure row with key, number, description, ordering, colour and
 * bookkeeping columns, plus its WGWPX link rows.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

public class WORKPROC
{
    public Guid WP_PK { get; set; }

    public string WP_Key { get; set; }

    public long? WP_Number { get; set; }

    public string WP_Description { get; set; }

    public Guid? WP_Template_REF { get; set; }

    public int? WP_SortOrder { get; set; }

    public decimal? WP_SysData { get; set; }

    public DateTime? WP_Deleted { get; set; }

    public DateTime? WP_TimeStamp { get; set; }

    public int? WP_Color { get; set; }

    /// <summary>
    /// Starts empty, never null, on new instances.
    /// </summary>
    public virtual ICollection<WGWPX> WGWPX { get; set; } = new HashSet<WGWPX>();
}
