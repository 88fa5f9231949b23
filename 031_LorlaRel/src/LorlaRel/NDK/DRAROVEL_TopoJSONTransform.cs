namespace LorlaRel.NDK
{
    /// <summary>
    ///   TopoJSON/CityJSON "transform": quantized coordinates are multiplied by scale and shifted
    ///   by translate, per axis (x, y, z).
    /// </summary>
    public class DRAROVEL_TopoJSONTransform
    {
        public double[] scale = { 1.0, 1.0, 1.0 };
        public double[] translate = { 0.0, 0.0, 0.0 };
    }
}
