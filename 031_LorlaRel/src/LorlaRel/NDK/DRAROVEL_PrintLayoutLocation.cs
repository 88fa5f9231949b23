namespace LorlaRel.NDK
{
	/// <summary>
	///	 Place of a print layout element: its left, top, right and bottom edges, each as a
	///	 length from the matching page edge.
	///	</summary>
	public class DRAROVEL_PrintLayoutLocation
	{
		public DRAROVEL_PrintLayoutLocation(
			DRAROVEL_PrintLayoutWidth _left, DRAROVEL_PrintLayoutWidth _top,
			DRAROVEL_PrintLayoutWidth _right, DRAROVEL_PrintLayoutWidth _bottom
		)
		{
			Left   = _left;
			Top    = _top;
			Right  = _right;
			Bottom = _bottom;
		}

		public DRAROVEL_PrintLayoutWidth Left { get; set; }

		public DRAROVEL_PrintLayoutWidth Top { get; set; }

		public DRAROVEL_PrintLayoutWidth Right { get; set; }

		public DRAROVEL_PrintLayoutWidth Bottom { get; set; }

		/// <summary>
		///	 A location covering the whole page: every edge at 0 pixels.
		///	</summary>
		public static DRAROVEL_PrintLayoutLocation CreateDefault()
		{
			return new DRAROVEL_PrintLayoutLocation(
				new DRAROVEL_PrintLayoutWidth( 0, DRAROVEL_PrintLayoutUnits.uPx ),
				new DRAROVEL_PrintLayoutWidth( 0, DRAROVEL_PrintLayoutUnits.uPx ),
				new DRAROVEL_PrintLayoutWidth( 0, DRAROVEL_PrintLayoutUnits.uPx ),
				new DRAROVEL_PrintLayoutWidth( 0, DRAROVEL_PrintLayoutUnits.uPx )
			);
		}
	}
}
