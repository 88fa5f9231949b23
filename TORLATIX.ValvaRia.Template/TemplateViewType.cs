namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// The views a template holds for the program's grids; a view is found by this name.
    /// </summary>
    public enum TemplateViewType
    {
        Section,
        Section_Inspection,
        Node,
        Node_Inspection,
        EquipmentList,
        EquipmentEdit,
        OperatorList,
        OperatorEdit,
        ParticipantList,
        ParticipantEdit,
        WorkGroupList,
        WorkGroupEdit,
        WorkProcessList,
        WorkProcessEdit
    }
}
