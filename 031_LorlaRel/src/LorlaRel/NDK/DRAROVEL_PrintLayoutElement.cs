namespace LorlaRel.NDK
{
	/// <summary>
	///	 Base of the elements of a print layout (text, graphic, frame, page, scale, north arrow):
	///	 where it stands, what kind it is, its index among elements of that kind and its name.
	///	</summary>
	public abstract class DRAROVEL_PrintLayoutElement
	{
		internal DRAROVEL_PrintLayoutLocation FLocation;
		internal DRAROVEL_PrintLayoutElementType FElementType;
		internal int FIndex;
		internal string FName;

		/// <summary>
		///	 Meta object: the element's type and a factory of a default element.
		///	</summary>
		public abstract class MetaClass
		{
			public abstract System.Type ActualType();

			public abstract DRAROVEL_PrintLayoutElement CreateDefault();
		}

		protected DRAROVEL_PrintLayoutElement(
			DRAROVEL_PrintLayoutLocation _location, DRAROVEL_PrintLayoutElementType _type, int _index
		)
		{
			FLocation    = _location;
			FElementType = _type;
			FIndex       = _index;
			FName        = _type.ToString().ToLowerInvariant();
		}

		public abstract DRAROVEL_PrintLayoutElement.MetaClass GetMetaClass();

		public DRAROVEL_PrintLayoutLocation Location { get { return FLocation; } set { FLocation = value; } }

		public DRAROVEL_PrintLayoutElementType ElementType { get { return FElementType; } }

		public int Index { get { return FIndex; } set { FIndex = value; } }

		public string Name { get { return FName; } }
	}
}
