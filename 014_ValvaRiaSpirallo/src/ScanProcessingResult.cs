/*
 * Holds the per-scan arrays and whole-run figures that CrossSectionDataProcessor.Process produces.
 * Each per-scan array is indexed by scan position in ascending distance order, and lengths are in
 * millimetres.
 */
namespace ValvaRia.Spirallo
{
    public class ScanProcessingResult
    {
        public int NumScans { get; init; }

        public int NumRadii { get; init; }

        public float ScanStepM { get; init; }

        public int[] DistanceMM { get; init; }

        public float[][] RadiiMM { get; init; }

        public float[] AvgRadiusMM { get; init; }

        public float[] MinRadiusMM { get; init; }

        public float[] MaxRadiusMM { get; init; }

        public float[] OvalityPC { get; init; }

        public float[] MedianDiameterMM { get; init; }

        public float[] AreaMM2 { get; init; }

        public float[] RadiiFoundPC { get; init; }

        public float AvgRadiusAllMM { get; init; }

        public float MinRadiusMMAll { get; init; }

        public float MaxRadiusMMAll { get; init; }

        /// <summary>
        /// Lower and upper radius bounds, widened in steps of 0.05 times the overall average until
        /// they enclose every radius.
        /// </summary>
        public float MinRadiusScaleMM { get; init; }

        public float MaxRadiusScaleMM { get; init; }
    }
}
