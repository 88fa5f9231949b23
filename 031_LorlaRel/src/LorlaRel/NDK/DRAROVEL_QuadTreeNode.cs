using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// DRAROVEL type. Please refer to the description
    /// for details
    /// </summary>
    public class DRAROVEL_QuadTreeNode : DRAROVEL_ObjectDisposable
    {
        #region private

            // Set when the last ForEach call on this node was stopped by the callback.
            private bool _abortRequested;

            /// <summary>
            /// Counts only the bytes below a node: for each existing child, 16 bytes plus 4 per
            /// feature plus 12 more, then that child's own descendants. A child with 2 features and
            /// no children adds 16 + 5*4 = 36.
            /// </summary>
            private int _calculateSize(DRAROVEL_QuadTreeNode _node)
            {
                int i;
                int size;
                size = 0;
                // Slots at or above NumSubNodes are never visited, even when they are non-null.
                for (i = 0; i <= _node.NumSubNodes - 1; i++)
                {
                    if (_node.SubNodes[i] != null)
                    {
                        size = size + 16 + (_node.SubNodes[i].NumFeatures + 3) * 4;
                        size += _calculateSize(_node.SubNodes[i]);
                    }
                }
                return size;
            }
        #endregion

        #region protected

            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            protected internal DRAROVEL_Extent Extent;
            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            protected internal Int32 NumFeatures;
            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            protected internal TList<DRAROVEL_QuadTreeItem> Features;
            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            protected internal Int32 NumSubNodes;
            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            protected internal DRAROVEL_QuadTreeNode[] SubNodes;


            protected internal override void doDestroy()
            {
                int i;
                object features;
                for (i = 0; i <= NumSubNodes - 1; i++)
                {
                    if (SubNodes[i] != null)
                        LorlaRel.RTL.__Global.FreeObjectNotNil(SubNodes[i]);
                }
                // FreeObject takes an object by reference, so the list goes through a local and
                // the cleared reference is stored back.
                features = Features;
                LorlaRel.RTL.__Global.FreeObject(ref features);
                Features = (TList<DRAROVEL_QuadTreeItem>)features;
                base.doDestroy();
            }

            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            /// <param name="_fs"></param>
            /// <param name="_node"></param>
            protected internal void Write(DRAROVEL_Stream _fs, DRAROVEL_QuadTreeNode _node)
            { 
                int i;
                // Record layout: subtree byte size, extent as four floats, feature count, feature
                // uids, child count, then each existing child in turn. Coordinates are narrowed to
                // single precision.
                _fs.WriteInteger(_calculateSize(_node));
                _fs.WriteSingle((float)_node.Extent.XMin);
                _fs.WriteSingle((float)_node.Extent.YMin);
                _fs.WriteSingle((float)_node.Extent.XMax);
                _fs.WriteSingle((float)_node.Extent.YMax);
                _fs.WriteInteger(_node.NumFeatures);
                for (i = 0; i <= _node.NumFeatures - 1; i++)
                {
                    _fs.WriteInteger(_node.Features[i].Uid);
                }
                // The written count includes null slots, but null children are skipped, so a
                // reader cannot rely on the count alone.
                _fs.WriteInteger(_node.NumSubNodes);
                for (i = 0; i <= _node.NumSubNodes - 1; i++)
                {
                    if (_node.SubNodes[i] != null)
                        Write(_fs, _node.SubNodes[i]);
                }
            }
        #endregion

        #region public

            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            /// <param name="_extent"></param>
            public DRAROVEL_QuadTreeNode(DRAROVEL_Extent _extent)
            {
                // A node holds at most four children. NumSubNodes, not the array length, bounds
                // the used slots.
                SubNodes = new DRAROVEL_QuadTreeNode[4];
                NumFeatures = 0;
                Features = new LorlaRel.RTL.TList<DRAROVEL_QuadTreeItem>();
                NumSubNodes = 0;
                Extent = _extent;
            }
            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            public void Clear()
            {
                int i;
                // Children are freed, but their slots keep the old references, and resetting
                // NumSubNodes hides them.
                for (i = 0; i <= NumSubNodes - 1; i++)
                {
                    if (SubNodes[i] != null)
                        LorlaRel.RTL.__Global.FreeObjectNotNil(SubNodes[i]);
                }
                NumFeatures = 0;
                NumSubNodes = 0;
                if (Features != null) 
                    Features.Clear();
            }

            /// <summary>
            /// DRAROVEL type. Please refer to the description
            /// for details
            /// </summary>
            /// <param name="_callback"></param>
            /// <param name="_data"></param>
            public void ForEach(DRAROVEL_QuadTreeForEachItemEvent _callback, Object _data)
            {
                int i;
                bool Abort = false;
                _abortRequested = false;


                // The callback fires once per child slot with uid -1 and this node's extent,
                // before that child is visited. An abort inside a child also stops the parent.
                for (i = 0; i <= NumSubNodes - 1; i++)
                {
                    if (_callback != null)
                        _callback(new DRAROVEL_QuadTreeItem(-1, Extent), _data, ref Abort);

                    if (Abort)
                    {
                        _abortRequested = true;
                        return;
                    }
                    if (SubNodes[i] != null)
                    {
                        SubNodes[i].ForEach(_callback, _data);
                        if (SubNodes[i]._abortRequested)
                        {
                            _abortRequested = true;
                            return;
                        }
                    }
                }

                // Features are reported after all children, and the Abort flag can stop the loop
                // at any item.
                for (i = 0; i <= NumFeatures - 1; i++)
                {
                    if (_callback != null)
                        _callback(Features[i], _data, ref Abort);
                    
                    if (Abort)
                    {
                        _abortRequested = true;
                        return;
                    }
                }
            }
        #endregion

    }
}
