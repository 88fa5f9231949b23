using System;
using System.Drawing.Imaging;
using System.IO;

namespace LaserScan.Reporting
{
    /// <summary>
    /// Builds the side-scan (unrolled pipe wall) image of a measurement: each pixel's grey value is
    /// the radius there between the scale limits, and the image is cut into fixed lengths of pipe
    /// saved as SS_&lt;start mm&gt;_&lt;end mm&gt;_&lt;n&gt;.bmp for the report.
    /// </summary>
    public static class SideScanHelper
    {
        /// <summary>Length of pipe one side-scan image covers.</summary>
        public const int ChunkLengthMM = 5000;

        /// <summary>
        /// The image has outputColumns columns around the pipe and outputRows rows along it. Rows
        /// interpolate linearly between the scans, columns between neighbouring radii (around the
        /// circle); radii map to 0..255 between minScaleMM and maxScaleMM, clamped.
        /// </summary>
        public static clsBMP CreateOutputGrayScaleImage(int numRadii, int numScans, float[][] radiiMM,
            float minScaleMM, float maxScaleMM, int outputRows, int outputColumns, string workDirectory)
        {
            if (radiiMM == null) throw new ArgumentNullException(nameof(radiiMM));
            var bmp = new clsBMP(workDirectory, outputColumns, outputRows);
            float range = Math.Max(1e-6f, maxScaleMM - minScaleMM);
            var row = new byte[outputColumns];
            for (int y = 0; y < outputRows; y++)
            {
                float scanPos = outputRows > 1 ? (float)y / (outputRows - 1) * (numScans - 1) : 0f;
                int s0 = Math.Min(numScans - 1, (int)scanPos);
                int s1 = Math.Min(numScans - 1, s0 + 1);
                float ts = scanPos - s0;
                for (int x = 0; x < outputColumns; x++)
                {
                    float radiusPos = (float)x * numRadii / outputColumns;
                    int r0 = (int)radiusPos % numRadii;
                    int r1 = (r0 + 1) % numRadii;
                    float tr = radiusPos - (int)radiusPos;
                    float a = Lerp(radiiMM[s0][r0], radiiMM[s0][r1], tr);
                    float b = Lerp(radiiMM[s1][r0], radiiMM[s1][r1], tr);
                    float radius = Lerp(a, b, ts);
                    row[x] = (byte)Math.Max(0, Math.Min(255, (int)Math.Round((radius - minScaleMM) / range * 255f)));
                }
                bmp.SetRow(y, row);
            }
            return bmp;
        }

        /// <summary>
        /// Cuts the image into pieces of ChunkLengthMM of pipe (the last one shorter) and saves each,
        /// turned so the pipe runs from left to right, into outputDirectory. Each row spans
        /// rowLengthMM; the first row lies at pipeStartMM.
        /// </summary>
        public static void SplitBitmapIntoFixedLengthChunks(float rowLengthMM, int rowCount, clsBMP bmp, int pipeStartMM, string outputDirectory)
        {
            if (bmp == null) throw new ArgumentNullException(nameof(bmp));
            if (rowLengthMM <= 0) throw new ArgumentOutOfRangeException(nameof(rowLengthMM));
            Directory.CreateDirectory(outputDirectory);
            rowCount = Math.Min(rowCount, bmp.Height);
            int rowsPerChunk = Math.Max(1, (int)(ChunkLengthMM / rowLengthMM));
            for (int first = 0, index = 0; first < rowCount; first += rowsPerChunk, index++)
            {
                int count = Math.Min(rowsPerChunk, rowCount - first);
                int startMM = pipeStartMM + (int)(first * rowLengthMM);
                int endMM = pipeStartMM + (int)((first + count) * rowLengthMM);
                using var chunk = bmp.ToRotatedBitmap(first, count);
                chunk.Save(Path.Combine(outputDirectory, $"SS_{startMM:000000}_{endMM:000000}_{index}.bmp"), ImageFormat.Bmp);
            }
        }

        private static float Lerp(float a, float b, float t) => a + (b - a) * t;
    }
}
