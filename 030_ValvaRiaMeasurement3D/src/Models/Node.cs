namespace ValvaRia.Measurement3D.Models
{
    using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains basic node representation
    /// </summary>
    public class Node
    {
        /// <summary>
        /// Unique primary key.
        /// </summary>
        public Guid PK { get; set; }

        /// <summary>
        /// Unique node key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Shape is not copied by Clone and does not take part in Equals or GetHashCode.
        /// </summary>
        public string Shape { get; set; }

        /// <summary>
        /// Boolean switch whether node is connector node.
        /// </summary>
        public bool IsConnectorNode { get; set; }

        /// <summary>
        /// Boolean switch whether node has shape.
        /// </summary>
        public bool HasShape { get; set; }

        /// <summary>
        /// Defines node size if it has shape.
        /// </summary>
        public double? Size1 { get; set; }

        /// <summary>
        /// Cover level altitude of the node.
        /// </summary>
        public double? CoverZ { get; set; }

        /// <summary>
        /// Chamber level. Null if not defined.
        /// </summary>
        public double? ChamberZ { get; set; }

        /// <summary>
        /// Invert level. Null if not defined.
        /// </summary>
        public double? InvertLevel { get; set; }

        /// <summary>
        /// Is the node virtual.
        /// </summary>
        public bool IsVirtualNode { get; set; }

        /// <summary>
        /// Node type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Creates copy of the node.
        /// </summary>
        /// <returns></returns>
        public Node Clone() => new Node
        {
            PK = PK,
            Key = Key,
            IsConnectorNode = IsConnectorNode,
            HasShape = HasShape,
            Size1 = Size1,
            CoverZ = CoverZ,
            ChamberZ = ChamberZ,
            InvertLevel = InvertLevel,
            IsVirtualNode = IsVirtualNode,
            Type = Type
        };

        /// <summary>
        /// Two nodes are equal when key, flags, size, cover level and chamber level match.
        /// InvertLevel, Type and Shape are ignored, so nodes that differ only in those fields
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Node node)
            {
                return PK == node.PK && Key == node.Key && IsConnectorNode == node.IsConnectorNode && HasShape == node.HasShape && Size1 == node.Size1 && IsVirtualNode == node.IsVirtualNode && CoverZ == node.CoverZ && ChamberZ == node.ChamberZ;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Combines the same fields Equals compares, so equal nodes always produce the same
            // hash. Any field added to Equals must be added here too.
            int hashCode = -529375312;
            // The multiplications may overflow. This is harmless only in the default unchecked
            // context, where the value wraps around.
            hashCode = hashCode * -1521134295 + PK.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Key);
            hashCode = hashCode * -1521134295 + IsConnectorNode.GetHashCode();
            hashCode = hashCode * -1521134295 + IsVirtualNode.GetHashCode();
            hashCode = hashCode * -1521134295 + HasShape.GetHashCode();
            hashCode = hashCode * -1521134295 + Size1.GetHashCode();
            hashCode = hashCode * -1521134295 + CoverZ.GetHashCode();
            hashCode = hashCode * -1521134295 + ChamberZ.GetHashCode();
            return hashCode;
        }
    }
}
