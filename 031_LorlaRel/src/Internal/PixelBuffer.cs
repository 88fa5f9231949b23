using System;
using System.Linq;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal {
	/// <summary>
	/// Raster indexed buffer.
	/// </summary>
	internal class PixelBuffer
	{
		/// <summary>
		/// Buffer.
		/// </summary>
		private float[][] buffer;

		/// <summary>
		/// Buffer width.
		/// </summary>
		private int width;

		/// <summary>
		/// Buffer height.
		/// </summary>
		private int height;

		/// <summary>
		/// Horizontal offset.
		/// </summary>
		private int offsetX;

		/// <summary>
		/// Vertical offset.
		/// </summary>
		private int offsetY;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="lock">DRAROVEL_LayerPixelLock</param>
		public PixelBuffer( LorlaRel.NDK.DRAROVEL_LayerPixelLock @lock )
        {
            // Bounds are inclusive on both ends, so a lock from 0 to 9 gives a width of 10.
            width = @lock.Bounds.Width + 1;
            height = @lock.Bounds.Height + 1;
            offsetX = @lock.Bounds.Left;
            offsetY = @lock.Bounds.Top;
            int row = 0;
            row = 0;
            // The buffer is always null in a new object, so row stays 0 and every row gets
            // allocated.
            if (buffer is not null)
                row = buffer.Length;
            if (row > 0)
                if (buffer[0].Length != width)
                    row = 0;
            // Only rows that are new or of the wrong width are resized, so rows that can be reused
            // keep their arrays.
            Array.Resize(ref buffer, height);
            for (; row <= (height - 1); row++)
                Array.Resize(ref buffer[row], width);
            // Resized rows start at zero, so Clear sets every cell to the NoData value before the
            // first read.
            Clear();
        }

        /// <summary>
		/// Clear all buffer contents (to NoData ).
		/// </summary>
		public void Clear()
        {
            for (int row = 0; row <= (height - 1); row++)
            {
                for (var col = 0; col <= (width - 1); col++)
                    buffer[row][col] = -99999;
            }
        }
        /// <summary>
		/// Put a single pixel into buffer.
		/// </summary>
		/// <param name="x">
		/// x coordinate
		/// </param>
		/// <param name="y">
		/// y coordinate
		/// </param>
		/// <param name="val">
		/// value for pixel
		/// </param>
		public void SetPixel( int x, int y, float val )
        {
            // The caller passes absolute raster coordinates, and the lock origin is subtracted
            // from them. A point outside the lock bounds throws IndexOutOfRangeException.
            buffer[y - offsetY][x - offsetX] = val;
        }
        /// <summary>
		/// Reads a single pixel from buffer.
		/// </summary>
		/// <param name="x">
		/// x coordinate
		/// </param>
		/// <param name="y">
		/// y coordinate
		/// </param>
		/// <returns>
		/// pixel value
		/// </returns>
		public float GetPixel( int x, int y )
        {
			 // Rows are indexed by y and columns by x, the same way SetPixel uses them.
			 float result= buffer[y - offsetY][x -  offsetX];
			return  result;
        }
    }
}
