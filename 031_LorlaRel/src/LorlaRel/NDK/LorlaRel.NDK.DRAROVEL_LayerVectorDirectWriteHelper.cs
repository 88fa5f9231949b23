/*
 * Wraps a vector layer and forwards each call to the layer's direct-write methods: Build goes to
 * InitializeDirectWrite, AddShape to WriteShapeDirect and Close to FinalizeDirectWrite. It keeps
 * no state of its own besides the layer, so any required call order or failure handling is that of
 * those layer methods.
 */
namespace LorlaRel.NDK
{
    public class DRAROVEL_LayerVectorDirectWriteHelper
    {
        internal DRAROVEL_LayerVector FLayer;

        public DRAROVEL_LayerVectorDirectWriteHelper(
            DRAROVEL_LayerVector _layer
        ) : base()
        {
            FLayer = _layer;
        }

        public void AddShape(
            DRAROVEL_Shape _shape
        )
        {
            FLayer.WriteShapeDirect(_shape);
        }

        public void Build(
            string          _path,
            DRAROVEL_Extent     _extent,
            DRAROVEL_ShapeType  _type,
            DRAROVEL_DimensionType _dim
        )
        {
            FLayer.InitializeDirectWrite(_path, _extent, _type, _dim);
        }

        public void Close()
        {
            FLayer.FinalizeDirectWrite();
        }

        public DRAROVEL_LayerVector Layer
        {
            get
            {
                return FLayer;
            }
        }
    }
}
