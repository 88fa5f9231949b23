/*
 * Entity class for a work group row, holding descriptive, count, export, messaging, ordering and
 * bookkeeping columns. It also exposes three collections of link rows (WGEQX, WGOPX, WGWPX) that
 * can be navigated from the group.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

public class WORKGROUP
{
    public Guid WG_PK { get; set; }

    public string WG_Key { get; set; }

    public string WG_Type { get; set; }

    public string WG_Number { get; set; }

    public string WG_Responsibe { get; set; }

    public string WG_Description { get; set; }

    public int? WG_NoOfOperators { get; set; }

    public int? WG_NoOfEquipments { get; set; }

    public Guid? WG_Equipment_REF { get; set; }

    public Guid? WG_Operator_REF { get; set; }

    public string WG_ExportType { get; set; }

    public string WG_ExportHost { get; set; }

    public string WG_ExportFolder { get; set; }

    public string WG_ExportUser { get; set; }

    public string WG_ExportPassword { get; set; }

    public string WG_MessageType { get; set; }

    public string WG_MessageReceiver { get; set; }

    public string WG_PlanName { get; set; }

    public int? WG_SortOrder { get; set; }

    public decimal? WG_SysData { get; set; }

    public DateTime? WG_Deleted { get; set; }

    public DateTime? WG_TimeStamp { get; set; }

    /// <summary>
    /// Each collection starts as an empty HashSet, so a new group can take link rows without a null
    /// check. The collections are virtual so lazy-loading proxies can replace them.
    /// </summary>
    public virtual ICollection<WGEQX> WGEQX { get; set; } = new HashSet<WGEQX>();

    public virtual ICollection<WGOPX> WGOPX { get; set; } = new HashSet<WGOPX>();

    public virtual ICollection<WGWPX> WGWPX { get; set; } = new HashSet<WGWPX>();
}
