using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using LorlaRel.RTL;
using LorlaRel.NDK;
using static LorlaRel.NDK.__Global;


namespace LorlaRel.NDK
{
	   /// <summary>
	   /// Internal use only. Base for layers built of sublayers.
	   /// </summary>
	    
	   public class DRAROVEL_LayerCompoundAbstract : DRAROVEL_Layer
	   {
		/// <inheritdoc/>
       protected internal override void setUp()
       {
        base.setUp();

        // Set after base.setUp() so this text replaces whatever the base assigned.
        FFileInfo = "Generic Compound Layer";
       } //setUp

		/// <inheritdoc/>
		protected internal override void setUp3()
        {
         base.setUp3();

         // Compound layers are not shown in 3D; their sublayers handle their own drawing.
         View3D.Mode = DRAROVEL_3DLayerType.Off ;
		  } //setUp3

		/// <inheritdoc/>
		protected internal override void fset_Viewer(DRAROVEL_ViewerRef _value)
		{
			base.fset_Viewer(_value);
			// Changing the viewer is passed on to every sublayer, so sublayers always use the same
			// viewer as their parent.
			for (int i = 0; i < SubLayers.Count; i++)
				(SubLayers[i] as DRAROVEL_Layer).Viewer = _value;
		}  // fset_Viewer

		/// <summary>
		/// See LayersCount.
		/// </summary>
		/// <returns>
		/// Sublayers count
		/// </returns>			
		protected internal int fget_LayersCount(
		)
		{
			int result = SubLayers.Count;

			return result;
		} // fget_LayersCount

		/// <summary>
		/// See Layer.
		/// </summary>
		/// <param name="_idx">
		/// index
		/// </param>
		/// <returns>
		/// Layer with specified index or nil if not found
		/// </returns>			
		protected internal DRAROVEL_Layer fget_Layer(
		   int _idx
		)
		{
			DRAROVEL_Layer Result;

			// An index out of range gives null instead of throwing.
			if (_idx >= 0 && _idx < SubLayers.Count)
				Result = SubLayers[_idx] as DRAROVEL_Layer ;
			else
				Result = null ;

			return Result;
		} // fget_Layer
    
        /// <summary>
        /// Destructor.
        /// </summary>
		protected internal override void doDestroy()
        {
            base.doDestroy();
        }
   
		/// <inheritdoc/>
		protected internal override String fget_FileCopyrights()
		{
			int i ;
			DRAROVEL_Layer layer ;
			String res = "" ;

			for (i = 0; i < SubLayers.Count; i++)
			{
        if( (SubLayers[i] as DRAROVEL_Layer).Active == false)
          continue;

				layer = SubLayers[i] as DRAROVEL_Layer ;

        if( IsStringEmpty( layer.FileCopyrights ) )
                continue ;

				if( !IsStringEmpty( res ) )
                res +="\r\n" ;

        res += layer.Caption +": " + layer.FileCopyrights;
			}

			return res ;
		} // fget_FileCopyrights

        /// <summary>
		/// Constructor.
        /// </summary>
        [SuppressMessage("ReSharper", "SuspiciousTypeConversion.Global")]
       	public DRAROVEL_LayerCompoundAbstract(
			) : base(  )
		{
			// The list is created with false, so it does not own the sublayers and does not free
			// them with the compound.
			SubLayers = new TObjectList<DRAROVEL_LayerAbstract>(false) ;

			Path = "" ;
			Name = "" ;

			FIsModified = false ;
		} // DRAROVEL_LayerCompoundAbstract

        /// <inheritdoc/>
		public override bool Draw(
            )
        {
			int i ;
			DRAROVEL_Layer layer ;
			bool res = false ;

			// A zoom of zero or less, or an empty viewer, skips drawing and returns false.
			if( Viewer.Ref.Zoom<=0 ) 
				return res ;
			if(Viewer.Ref.IsEmpty)
				return res;

			res = true;

			for( i = 0 ; i<=SubLayers.Count-1; i++) {
				layer = SubLayers[i] as DRAROVEL_Layer;

				( Renderer as DRAROVEL_RendererAbstract ).LockTransparent( layer.Transparency ) ;
				// The renderer is shared with each sublayer, and that sublayer's transparency is
				// locked around its draw. The finally block unlocks it even if Draw throws or the
				// loop breaks.
				try {
					layer.Renderer = Renderer ;
					layer.Draw() ;
				
				    // The user can cancel through the hourglass, which stops drawing the remaining
				    // sublayers.
				    if( HourglassShake() ) break ;
				}
				finally {
					( Renderer as DRAROVEL_RendererAbstract ).UnlockTransparent() ;
				}
			}

			return res ;
        } // Draw

        /// <inheritdoc/>
        public override bool DrawEx(DRAROVEL_Extent _extent)
        {
            // The viewer draws its layers by DrawEx: the sublayers are drawn by Draw.
            return base.DrawEx(_extent) && Draw();
        } // DrawEx

        /// <inheritdoc/>
		public override void DrawFlash(
            )
        {
			int i ;
			DRAROVEL_Layer layer ;

			for( i = 0 ; i<=SubLayers.Count-1; i++) {
				layer = SubLayers[i] as DRAROVEL_Layer;

				layer.DrawFlash();
			}
        } // DrawFlash

		/// <inheritdoc/>
		public override bool DrawSelectedEx(DRAROVEL_Extent _extent)
		{
			int i ;
			DRAROVEL_Layer layer ;
			bool chk = false ;
			bool firstTime ;

			firstTime = false ;

			for( i = 0 ; i<=SubLayers.Count-1; i++) {
				layer = SubLayers[i] as DRAROVEL_Layer;

				chk = layer.DrawSelectedEx( _extent ) ;
				// Once one sublayer returns true the result stays true, but every sublayer is
				// still drawn.
				firstTime = firstTime ? true : chk ;  
			}
			return firstTime ;
		} // DrawSelectedEx


		/// <inheritdoc/>
		public override void RecalcExtent()
        {
			int i;
			// Starts from the no-world extent, and sublayers with no extent are skipped, so an
			// empty compound keeps the no-world extent.
			DRAROVEL_Extent extent = GisNoWorld() ;

			for (i = 0; i < SubLayers.Count; i++)
			{
				( SubLayers[i] as DRAROVEL_Layer ).RecalcExtent();

				if (GisIsNoWorld((SubLayers[i] as DRAROVEL_Layer).Extent))
					continue;

				extent = GisMaxExtent(extent, (SubLayers[i] as DRAROVEL_Layer).Extent);
			}

			this.Extent = extent;
		} // RecalcExtent

		/// <inheritdoc/>
		public override void RecalcProjectedExtent()
		{
			int i;
			DRAROVEL_Extent extent = GisNoWorld() ;

			for (i = 0; i < SubLayers.Count; i++)
			{
				( SubLayers[i] as DRAROVEL_Layer ).RecalcProjectedExtent();

				if (GisIsNoWorld((SubLayers[i] as DRAROVEL_Layer).ProjectedExtent))
					continue;

				extent = GisMaxExtent(extent, (SubLayers[i] as DRAROVEL_Layer).ProjectedExtent);
			}

			// Assigned to the field directly, not through a property.
			FProjectedExtent = extent;
		} // RecalcProjectedExtent


      /// <summary>
	    /// Adds a layer to the group.
      /// </summary>
      /// <param name="_layer">
      /// layer reference
      /// </param>
       public void Add(DRAROVEL_Layer _layer)
       {
           // The viewer and parent are set, and the layer opened, before the name check. A
           // duplicate name therefore throws after the layer has already been changed but before
           // it is added.
           _layer.Viewer = Viewer;
		   _layer.ParentLayer = this;
           if (!_layer.IsOpened)
               _layer.Open();
           if (IsStringEmpty(_layer.Caption))
               _layer.Caption = _layer.Name;

		   if (Get(_layer.Name) != null)
				throw new EGIS_Exception(_rsrc(GIS_RS_ERR_LAYEREXIST), _layer.Name, 0);

		   SubLayers.Add(_layer);

		   // The extent is recalculated once the layer is in the list, and its config is read
		   // after that.
		   RecalcExtent();
		
		   _layer.ReadConfig();

		   // Only persistent layers mark the compound as modified.
		   if (_layer.IsPersistent)
			   FIsModified = true;
       }

       /// <summary>
       /// Searches for a sublayer with specified name. Even if found it
       /// will return nil if given layer does not match type of calling
       /// routine - i.e. if looking for vector layer pixel one will be
       /// ignored.
       /// </summary>
       /// <param name="_name">
       /// unique layer name
       /// </param>
       /// <returns>
       /// Layer with the specific name or
       /// nil if not found.
       /// </returns>
      public DRAROVEL_Layer Get( String _name )
       {
           int i;
		   DRAROVEL_Layer Result = null;

           for (i = 0; i < SubLayers.Count; i++)
           {
			   // Names are compared with CompareText, so the match ignores case; the first match
			   // wins.
			   if (LorlaRel.RTL.__Global.CompareText((SubLayers[i] as DRAROVEL_Layer).Name, _name) == 0)
			   {
				   Result = SubLayers[i] as DRAROVEL_Layer ;
                   return Result;
               }
           }

           return Result;
        } // Get
            
		/// <summary>
		/// Number of sublayers.
		/// </summary>
		public int LayersCount
		{
			get
			{
				return fget_LayersCount() ;
			}
		} // LayersCount
			 

		/// <summary>
		/// Get layer by index.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Layer")]
		public DRAROVEL_Layer this[ int _idx ]
		{
			get
			{
				return fget_Layer( _idx ) ;
			}
		} // Layer

        /// <inheritdoc/>
        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }
        
        /// <summary>
        ///   Internal use only.
        /// </summary>
        new public class MetaClass : DRAROVEL_Layer.MetaClass
        {
            public static readonly DRAROVEL_LayerCompoundAbstract.MetaClass Instance = new DRAROVEL_LayerCompoundAbstract.MetaClass();
            protected internal MetaClass() {}
            public override Type ActualType() {return typeof(DRAROVEL_LayerCompoundAbstract);}
            public override Object @new() {return new DRAROVEL_LayerCompoundAbstract();}
        }

    } // DRAROVEL_LayerCompoundAbstract
} // namespace LorlaRel.NDK
