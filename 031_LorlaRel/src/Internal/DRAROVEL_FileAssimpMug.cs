/*
 * Turns native Assimp metadata, node, face and bone records into managed objects. Each constructor
 * takes a pointer and obtains the native struct through DZm1. Strings are copied with ToText and
 * counted arrays with ReadArray, both from the shared AssimpObject base. A zero pointer or a zero
 * count leaves the matching field null rather than empty. Nodes build their children, point each
 * child's Parent back at themselves, and release child list, mesh indices and metadata in
 * doDestroy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorlaRel.RTL;
using LorlaRel.NDK;
using System.Runtime.InteropServices;

namespace Internal
{

    /// <summary>
    /// Assimp structure handling.
    /// </summary>
	internal partial class AssimpObject : LorlaRel.NDK.DRAROVEL_ObjectDisposable
	{
        protected internal bool IsAssigned(IntPtr ptr)
        {
            bool result = (ptr != System.IntPtr.Zero);
            return result;
        }

        /// <summary>
        /// Decodes exactly Length bytes of Data as UTF-8. Length 0 returns an empty string before
        /// Data is touched, and a Length larger than Data makes BlockCopy throw.
        /// </summary>
        protected internal string ToText(AssimpString value)
        {

            byte[] bFr = null;
            string result = "";
            if (value.Length == 0)
                return result;

            System.Array.Resize(ref bFr, (int)value.Length);
            System.Buffer.BlockCopy(value.Data, 0, bFr, 0, (Int32)value.Length);
            result = System.Text.Encoding.UTF8.GetString(bFr, 0, (Int32)value.Length);
            if (result == null)
                result = "";

            return result;
        }

        /// <summary>
        /// Walks count items spaced Marshal.SizeOf(T) bytes apart from ptr, so for T = uint, item 3
        /// is read at ptr + 12. A zero ptr returns null, count 0 returns an empty array, and a
        /// negative count makes Array.Resize throw.
        /// </summary>
        protected internal T[] ReadArray<T>(IntPtr ptr, Int32 count)
        {
            Int32 index;
            IntPtr itemPtr;
            Int32 itemSize;
            T[] result = default;
            if (IsAssigned(ptr))
            {
                System.Array.Resize(ref result, count);
                itemSize = Marshal.SizeOf(typeof(T));
                for (index = 0; index <= (count - 1); ++index)
                {
                    itemPtr = new System.IntPtr(ptr.ToInt64() + (index * itemSize));
                    result[index] = DZm1<T>(itemPtr);
                }
            }
            else
                result = null;

            return result;
        }
    }


	/// <summary>
	/// Type is the native tag. Value holds a boxed bool, Int32, UInt64, Single or string; it is
	/// Unassigned when the native data pointer is zero and null for any other tag.
	/// </summary>
	internal class AssimpMetadataEntry
	{
		public mjZ Type;
		public object Value;
	}
	internal class AssimpMetadata : AssimpObject
	{
        public uint Count;
        public LorlaRel.RTL.TDictionary<string, AssimpMetadataEntry> Entries;

        /// <summary>
        /// Frees each entry through FreeObjectNotNil before freeing the dictionary itself.
        /// </summary>
        protected internal override void doDestroy()
        {
            if (Entries is not null)
            {
                if (Entries is not null)
                    foreach (var item in Entries)
                        LorlaRel.RTL.__Global.FreeObjectNotNil(item.Value);

                object tmp0 = Entries;
                LorlaRel.RTL.__Global.FreeObject(ref tmp0);
                Entries = (LorlaRel.RTL.TDictionary<string, AssimpMetadataEntry>)tmp0;
            }

            base.doDestroy();
        }



        /// <summary>
        /// A zero ptr leaves Count at 0, and a zero count leaves Entries null. Otherwise keys and
        /// values are read as two parallel arrays of WZmy items and paired by index, so both
        /// pointers must be non-zero whenever the count is.
        /// </summary>
        public AssimpMetadata(IntPtr ptr)
        {
            if (!IsAssigned(ptr))
                return;

            moz native = this.DZm1<moz>(ptr);
            Count = native.WZmy;
            Entries = null;
            if (Count == 0)
                return;
            AssimpString[] keys;
            Rj2[] values;
            keys = this.ReadArray<AssimpString>(native.HZmd, (Int32)native.WZmy);
            values = this.ReadArray<Rj2>(native.OZmO, (Int32)native.WZmy);
            Entries = new LorlaRel.RTL.TDictionary<string, AssimpMetadataEntry>();
            for (Int32 i = 0; i <= (Int32)(native.WZmy - 1); ++i)
            {
                Rj2 value = values[i];
                string key = ToText(keys[i]);
                AssimpMetadataEntry entry = new AssimpMetadataEntry();
                entry.Type = value.jZm3;
                if (!IsAssigned(value.YZm7))
                    entry.Value = LorlaRel.RTL.__Global.Unassigned();
                else switch ((int)value.jZm3)
                {
                    // Each case reads the value at YZm7 as the type the tag names; a tag without a
                    // case matches nothing here and keeps Value null.
                    case (Int32)mjZ._titMugJugJugHatJugMugRs:
                        entry.Value = uZmI<bool>(value.YZm7);
                        break;
                    case (Int32)mjZ._titMugJugJugHatJugLilLilRs:
                        entry.Value = uZmI<Int32>(value.YZm7);
                        break;
                    case (Int32)mjZ._titMugJugJugHatJugLilRs:
                        entry.Value = uZmI<UInt64>(value.YZm7);
                        break;
                    case (Int32)mjZ._titMugJugJugHatJugFatRs:
                        entry.Value = uZmI<Single>(value.YZm7);
                        break;
                    case (Int32)mjZ._titMugJugJugHatJugMugHatGulp:
                        entry.Value = ToText(uZmI<AssimpString>(value.YZm7));
                        break;
                }
                Entries.AddOrSetValue(key, entry);
            }

        }
    }


	internal class AssimpNode : AssimpObject
    {
        public string Name;
        public AssimpMatrix4x4 Transformation;
        public AssimpNode Parent;
        public LorlaRel.RTL.TObjectList<AssimpNode> Children;
        public LorlaRel.RTL.TList<uint> Meshes;
        public AssimpMetadata MetaData;

        /// <summary>
        /// Frees what the node holds: the child list, the mesh indices and the metadata. Parent is
        /// only a back-link and is not freed.
        /// </summary>
        protected internal override void doDestroy()
        {
            object tmp0 = Children;
            LorlaRel.RTL.__Global.FreeObject(ref tmp0);
            Children = (LorlaRel.RTL.TObjectList<AssimpNode>)tmp0;
            tmp0 = Meshes;
            LorlaRel.RTL.__Global.FreeObject(ref tmp0);
            Meshes = (LorlaRel.RTL.TList<uint>)tmp0;
            tmp0 = MetaData;
            LorlaRel.RTL.__Global.FreeObject(ref tmp0);
            MetaData = (AssimpMetadata)tmp0;
            base.doDestroy();
        }
        /// <summary>
        /// Name, Transformation and MetaData come from the native node. Parent starts null and only
        /// a parent's constructor sets it, so the root keeps null.
        /// </summary>
        public AssimpNode(IntPtr ptr)
        {
            if (!IsAssigned(ptr))
                return;

            AssimpNodeData native;
            native = this.DZm1<AssimpNodeData>(ptr);
            Name = ToText(native.Name);
            Transformation = native.Transformation;
            Parent = null;
            Meshes = null;
            Children = null;
            if (native.ChildCount > 0)
                if (IsAssigned(native.Children))
                {
                    Children = new LorlaRel.RTL.TObjectList<AssimpNode>();
                    Children.AddRange(OZmb<AssimpNode, AssimpNodeData>(native.Children, (Int32)native.ChildCount, true) as System.Collections.Generic.IEnumerable<AssimpNode>);
                    // Runs after OZmb has built all children, so each gets this node as Parent.
                    for (Int32 i = 0; i <= (Children.Count - 1); ++i)
                        Children[i].Parent = this;
                }

            if (native.MeshCount > 0)
                if (IsAssigned(native.Meshes))
                {
                    Meshes = new LorlaRel.RTL.TList<uint>();
                    // Mesh entries are plain uint values copied out of the native array.
                    Meshes.AddRange(this.ReadArray<uint>(native.Meshes, (Int32)native.MeshCount) as System.Collections.Generic.IEnumerable<uint>);
                }

            if (IsAssigned(native.MetaData))
                MetaData = new AssimpMetadata(native.MetaData);

        }
    }

  internal class AssimpFace : AssimpObject
	{
        public UInt32[] Indices;

        /// <summary>
        /// Indices stays null when the native count hZFf is 0; otherwise hZFf uint values are read
        /// from FZFr.
        /// </summary>
        public AssimpFace(IntPtr ptr)
        {
            uob native = this.DZm1<uob>(ptr);
            if (native.hZFf > 0)
                Indices = this.ReadArray<UInt32>(native.FZFr, (Int32)native.hZFf);
        }
    }

    internal class AssimpBone : AssimpObject
    {
        public string Name;
        public LorlaRel.RTL.TList<WoE> Weights;
        public AssimpMatrix4x4 OffsetMatrix;

        protected internal override void doDestroy()
        {
            object tmp0 = Weights;
            LorlaRel.RTL.__Global.FreeObject(ref tmp0);
            Weights = (LorlaRel.RTL.TList<WoE>)tmp0;
            base.doDestroy();
        }

        /// <summary>
        /// Weights stays null unless the count is positive and the pointer non-zero; OffsetMatrix
        /// is copied in either case.
        /// </summary>
        public AssimpBone(IntPtr ptr)
        {
            if (!IsAssigned(ptr))
                return;

            AssimpBoneData native;
            native = this.DZm1<AssimpBoneData>(ptr);
            Weights = null;
            Name = ToText(native.Name);
            if (native.WeightCount > 0)
                if (IsAssigned(native.Weights))
                {
                    Weights = new LorlaRel.RTL.TList<WoE>();
                    Weights.AddRange(this.ReadArray<WoE>(native.Weights, (Int32)native.WeightCount) as System.Collections.Generic.IEnumerable<WoE>);
                }

            OffsetMatrix = native.OffsetMatrix;
        }
    }

}
