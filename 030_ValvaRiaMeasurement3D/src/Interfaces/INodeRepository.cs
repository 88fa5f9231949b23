namespace ValvaRia.Measurement3D.Interfaces
{
    using ValvaRia.Measurement3D.Models;
    using System;

    /// <summary>
    /// Repository handling nodes
    /// </summary>
    public interface INodeRepository
    {
        Node GetNode(Guid nodePk);
    }
}
