/*
 * Buffers shapes in a layer of its own, shaped like a target layer, and pushes them into that
 * target in batches. The two-argument constructor copies the target's structure through
 * ImportStructure. Callers add shapes to this layer and call Commit, which saves only once the
 * buffer holds at least the threshold count. SaveData merges the buffered shapes into the target
 * and then calls RevertShapes. It also runs on destruction, so a partly filled last batch is
 * merged too.
 */
using System;

namespace LorlaRel.NDK
{
    public class DRAROVEL_LayerVectorMergeHelper : DRAROVEL_LayerVector
    {
        internal DRAROVEL_LayerVector FSublayer;
        internal int FThreshold;

        protected internal override void doDestroy()
        {
            SaveData();
            base.doDestroy();
        }

        public DRAROVEL_LayerVectorMergeHelper()
        {
            // Without a target layer, SaveData merges nothing and only calls RevertShapes.
            FThreshold = 100;
            FSublayer = null;
        }
        
        public DRAROVEL_LayerVectorMergeHelper(
            DRAROVEL_LayerVector _layer,
            int              _threshold
        ) : base()
        {
            FThreshold = _threshold;
            FSublayer = _layer;
            ImportStructure(FSublayer);
        }

        public void Commit()
        {
            // With a threshold of 100, 99 buffered items leave Commit doing nothing and the
            // hundredth triggers a save; a threshold of 0 or below saves on every call.
            if (Items.Count >= FThreshold)
            {
                SaveData();
            }
        }

        public override void SaveData()
        {
            if (FSublayer != null)
            {
                // Merges the whole buffer under a whole-world extent with shape type Unknown.
                FSublayer.MergeLayer(this, LorlaRel.NDK.__Global.GisWholeWorld(), DRAROVEL_ShapeType.Unknown, "", false, false);
            }
            RevertShapes();
        }

        public DRAROVEL_LayerVector Layer
        {
            get
            {
                return FSublayer;
            }
        }

        public int Threshold
        {
            get
            {
                return FThreshold;
            }
        }

        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerVectorMergeHelper.MetaClass.Instance;
        }

        public class MetaClass : DRAROVEL_LayerVector.MetaClass
        {
            public static readonly DRAROVEL_LayerVectorMergeHelper.MetaClass Instance = new DRAROVEL_LayerVectorMergeHelper.MetaClass();

            protected internal MetaClass() : base()
            {
            }

            public override System.Type ActualType()
            {
                return typeof( DRAROVEL_LayerVectorMergeHelper );
            }

            public override object @new()
            {
                return new DRAROVEL_LayerVectorMergeHelper();
            }

            public object @new(
                DRAROVEL_LayerVector _layer,
                int              _threshold
            )
            {
                return new DRAROVEL_LayerVectorMergeHelper(_layer, _threshold);
            }
        }
    } // DRAROVEL_LayerVectorMergeHelper
}
