/*
 * Keeps a font description as fields (name, color, pixel height, charset, style, pixels per inch)
 * and lazily turns it into a cached System.Drawing.Font scaled by a caller-supplied factor.
 * Setters mark the object dirty only when a value really changes. PrepareFont rebuilds the cached
 * font when it is missing, when the factor differs from the last call, or when the object is dirty
 * and ArchiveState's snapshot no longer matches the tracked fields. The static createFont helper
 * is fed through a FontBuildContext: it takes a snapshot, looks the name up in the global font
 * collection, and falls back to another style when construction fails. The cached font is freed
 * when it is replaced and in doDestroy.
 */
using System ;
using System.Drawing ;

namespace Internal {
    /// <summary>
    ///   Synchronized font.
    /// </summary>
    internal class DRAROVEL_InternalFont : LorlaRel.RTL.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Cached font built by createFont. It is null until the first PrepareFont call and is
        /// owned by this object, which frees it on rebuild and in doDestroy.
        /// </summary>
        private System.Drawing.Font    defFont ;
        private string depName;
        private LorlaRel.NDK.DRAROVEL_Color depColor;
        /// <summary>
        /// Height in pixels, stored as a negative number; the size in points is derived from it and
        /// depPixelsPerInch.
        /// </summary>
        private int depHeight;
        private int depCharset;
        private LorlaRel.NDK.DRAROVEL_FontStyle depStyle;
        private int depPixelsPerInch;
        /// <summary>
        /// Set by any setter whose value changed and cleared by PrepareFont. The flag alone does
        /// not force a rebuild unless CheckState also sees a difference.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Scale factor used for the cached font. A different factor in PrepareFont forces a
        /// rebuild, and the comparison is an exact float comparison.
        /// </summary>
        private float _prevFactor;

        /// <summary>
        /// Snapshot written by ArchiveState and compared by CheckState. Color is not part of it,
        /// since the .NET font does not carry it.
        /// </summary>
        protected string PrevName;
        protected LorlaRel.NDK.DRAROVEL_FontStyle PrevStyle;
        protected int PrevHeight;
        protected int PrevCharset;
        protected int PrevPixelsPerInch;

        //---------------------------------------------------------------------//
        /// <summary>
        ///   Archive the state.
        /// </summary>
        protected internal void ArchiveState()
        {
            // Called by createFont before building and by default_create, so the snapshot matches
            // the fields the cached font was made from.
            PrevName              = depName  ;
            PrevStyle             = depStyle ;
            PrevHeight            = depHeight ;
            PrevCharset           = depCharset ;
            PrevPixelsPerInch     = depPixelsPerInch ;
        }

        /// <summary>
        ///   Check if state was changed.
        /// </summary>
        /// <returns>
        ///    True if state was changed
        /// </returns>
        protected internal bool CheckState()
        {
            // Returns true when any tracked field differs from the snapshot. A color-only change
            // leaves this false, so PrepareFont keeps the cached font.
            if (    ( PrevName == depName ) &&
                    ( PrevStyle == depStyle ) &&
                    ( PrevHeight == depHeight ) &&
                    ( PrevCharset == depCharset )
                    && (PrevPixelsPerInch == depPixelsPerInch)
               )
                 return false;
            else return true;
        }

        /// <summary>
        ///   Set default values.
        /// </summary>
        /// <param name="pixelsPerInch">
        ///   pixels per inch
        /// </param>
        internal void default_create( int pixelsPerInch )
        {
            // Also run from the pixels-per-inch constructor, which both public constructors reach.
            depName          = "MS Sans Serif" ;
            depColor         = LorlaRel.NDK.DRAROVEL_Color.Black ;
            depPixelsPerInch = pixelsPerInch ;
            // Derives the default 8-point size as a negative pixel height: at 96 ppi, 8 * 96 / 72
            // is about 10.67 pixels, stored negated.
            depHeight        = -LorlaRel.RTL.__Global.MulDiv( 8, depPixelsPerInch, 72 ) ;
            depCharset       = 0 ;
            LorlaRel.NDK.DRAROVEL_FontStyle st = 0 ;
            depStyle         = st ;
            // The defaults count as clean, and the snapshot taken next matches them.
            _isDirty         = false ;
            ArchiveState() ;
        }

        protected internal void SetName( string value )
        {
            // A value that IsStringEmpty reports as empty is ignored, so the name is never
            // replaced by one.
            if ( LorlaRel.RTL.__Global.IsStringEmpty( value ) )
                return ;

            if ( depName != value )
            {
                depName  = value ;
                _isDirty = true ;
            }
        }

        protected internal void SetColor( LorlaRel.NDK.DRAROVEL_Color value )
        {
            // Compared by ARGB value. This marks the object dirty, but CheckState ignores color,
            // so the cached font is not rebuilt for a color change alone.
            if ( depColor.ARGB != value.ARGB )
            {
                depColor = value ;
                _isDirty = true ;
            }
        }

        protected internal void SetCharset( int value )
        {
            if ( depCharset != value )
            {
                depCharset = value ;
                _isDirty   = true ;
            }
        }

        protected internal void SetStyle( LorlaRel.NDK.DRAROVEL_FontStyle value )
        {
            if ( depStyle != value )
            {
                depStyle = value ;
                _isDirty = true ;
            }
        }

        protected internal int GetSize()
        {
            // Converts the negative pixel height back to points: at 96 ppi a height of -11 gives
            // 11 * 72 / 96 = 8.25, so about 8 as an integer.
            return -LorlaRel.RTL.__Global.MulDiv( depHeight, 72, depPixelsPerInch ) ;
        }

        protected internal void SetSize( int value )
        {
            // Points are stored as pixels at the current resolution, so two sizes that map to the
            // same pixel height leave the font unchanged and clean.
            int height = -LorlaRel.RTL.__Global.MulDiv( value, depPixelsPerInch, 72 ) ;
            if ( depHeight != height )
            {
                depHeight = height ;
                _isDirty  = true ;
            }
        }

        protected internal void SetPixelsPerInch( int value )
        {
            if ( depPixelsPerInch != value )
            {
                // Reads the point size under the old resolution before switching, so the font
                // keeps its point size: 8 points at 96 ppi becomes about -13 pixels at 120 ppi.
                // Reading it after the change would rescale the old pixel height instead.
                int size = this.Size ;
                depPixelsPerInch = value ;
                depHeight = -LorlaRel.RTL.__Global.MulDiv( size, depPixelsPerInch, 72 ) ;
                _isDirty  = true ;
            }
        }

        /// <summary>
        ///   Destructor.
        /// </summary>
        protected internal override void doDestroy()
        {
            // FreeObject takes its argument by reference as an object, so the font goes through a
            // local, and whatever FreeObject leaves there is stored back into defFont.
            object obj = defFont ;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            defFont = (System.Drawing.Font)obj ;
            base.doDestroy() ;
        }

        /// <summary>
        ///   Construction.
        /// </summary>
        public DRAROVEL_InternalFont() : this( 96 )
        {
            // Runs after this(96) has already called default_create with the same defaults, and
            // then marks the object dirty.
            depName    = "MS Sans Serif" ;
            depColor   = LorlaRel.NDK.DRAROVEL_Color.Black ;
            depCharset = 0 ;
            LorlaRel.NDK.DRAROVEL_FontStyle st = 0 ;
            depStyle   = st ;
            _isDirty   = true;
        }

        /// <summary>
        ///   Construction.
        /// </summary>
        /// <param name="pixelsPerInch">
        ///   pixels per inch
        /// </param>
        public DRAROVEL_InternalFont( int pixelsPerInch )
        {
            // No font is built here; PrepareFont creates it on first use.
            default_create( pixelsPerInch ) ;
            defFont = null ;
        }

        /// <summary>
        ///   Set font style using .Net font style.
        /// </summary>
        /// <param name="value">
        ///   new style
        /// </param>
        public void SetStyleFromInt( System.Drawing.FontStyle value )
        {
            LorlaRel.NDK.DRAROVEL_FontStyle st = 0 ;
            // Each System.Drawing flag is mapped by name onto the matching DRAROVEL_FontStyle
            // flag, and Regular maps to no flags. The result goes through the Style setter so
            // dirtiness is tracked.
            if ( ( value & System.Drawing.FontStyle.Bold ) == System.Drawing.FontStyle.Bold )
                st |= LorlaRel.NDK.DRAROVEL_FontStyle.Bold;
            if ( ( value & System.Drawing.FontStyle.Italic ) == System.Drawing.FontStyle.Italic )
                st |= LorlaRel.NDK.DRAROVEL_FontStyle.Italic;
            if ( ( value & System.Drawing.FontStyle.Strikeout ) == System.Drawing.FontStyle.Strikeout )
                st |= LorlaRel.NDK.DRAROVEL_FontStyle.StrikeOut;
            if ( ( value & System.Drawing.FontStyle.Underline ) == System.Drawing.FontStyle.Underline )
                st |= LorlaRel.NDK.DRAROVEL_FontStyle.Underline;
            this.Style = st;
        }

        /// <summary>
        ///   Get System.Drawing.Font with proper scaling.
        /// </summary>
        /// <param name="factor">
        ///   scale factor
        /// </param>
        /// <returns>
        ///   .Net Font object
        /// </returns>
        public System.Drawing.Font PrepareFont( float factor )
        {
            // The context carries this instance and the factor into the static createFont and
            // getNetStyle helpers.
            FontBuildContext context = default( FontBuildContext ) ;
            context.Owner   = this ;
            context._factor = factor ;

            System.Drawing.Font oldFont = null ;
            if ( defFont == null )
            {
                createFont( ref context ) ;
            }
            else if ( ( _isDirty && CheckState() ) || factor != _prevFactor )
            {
                // Reached when the factor changed, or when the object is dirty and CheckState
                // finds a tracked field changed. The old font is kept until the new one is built
                // and is freed only afterwards.
                oldFont = defFont ;
                createFont( ref context ) ;
            }

            if ( oldFont != null )
            {
                object obj = oldFont ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            }

            // The returned font stays owned by this object and may be freed by a later rebuild or
            // by doDestroy.
            System.Drawing.Font result = defFont ;
            // The factor is recorded and the flag cleared even when nothing was rebuilt, so the
            // next call compares against this one.
            _prevFactor = factor ;
            _isDirty = false ;
            return result ;
        }

        /// <summary>
        ///   Name of the font.
        /// </summary>
        public string Name
        {
            get       { return depName ; }
            set       { SetName( value ) ; }
        }

        /// <summary>
        ///   Color of the font.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_Color Color
        {
            get       { return depColor ; }
            set       { SetColor( value ) ; }
        }

        /// <summary>
        ///   Height of the font. It will return negative value in pixels.
        /// </summary>
        public int Height
        {
            get       { return depHeight ; }
        }

        /// <summary>
        ///   Character set of the font.
        /// </summary>
        public int Charset
        {
            get       { return depCharset ; }
            set       { SetCharset( value ) ; }
        }

        /// <summary>
        ///   Style of the font.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_FontStyle Style
        {
            get       { return depStyle ; }
            set       { SetStyle( value ) ; }
        }

        /// <summary>
        ///   Size of the font. Returns/assumes value in points.
        /// </summary>
        public int Size
        {
            get       { return GetSize() ; }
            set       { SetSize( value ) ; }
        }

        /// <summary>
        ///   Pixels per inch.
        /// </summary>
        public int PixelsPerInch
        {
            get       { return depPixelsPerInch ; }
            set       { SetPixelsPerInch( value ) ; }
        }

        internal static System.Drawing.FontStyle getNetStyle( ref FontBuildContext context )
        {
            System.Drawing.FontStyle result = System.Drawing.FontStyle.Regular ;
            // Both enums are cast to int, so each DRAROVEL_FontStyle flag is matched by its
            // numeric value against the System.Drawing flag, unlike SetStyleFromInt, which maps by
            // name.
            if ( ( (int)System.Drawing.FontStyle.Bold & (int)context.Owner.Style ) != 0 )
                result |= System.Drawing.FontStyle.Bold ;
            if ( ( (int)System.Drawing.FontStyle.Italic & (int)context.Owner.Style ) != 0 )
                result |= System.Drawing.FontStyle.Italic ;
            if ( ( (int)System.Drawing.FontStyle.Underline & (int)context.Owner.Style ) != 0 )
                result |= System.Drawing.FontStyle.Underline ;
            if ( ( (int)System.Drawing.FontStyle.Strikeout & (int)context.Owner.Style ) != 0 )
                result |= System.Drawing.FontStyle.Strikeout ;
            return result ;
        }

        internal static void createFont( ref FontBuildContext context )
        {
            // The snapshot is taken first, so CheckState reports the font as current after this
            // build.
            context.Owner.ArchiveState() ;
            System.Drawing.FontStyle style = getNetStyle( ref context ) ;
            System.Drawing.FontFamily family ;
            try
            {
                bool found = false ;
                // When a global collection is set, it is searched by exact family name before
                // falling back to the name on its own.
                if ( LorlaRel.RTL.__Global.FontCollection != null )
                {
                    System.Drawing.Text.FontCollection collection =
                        (System.Drawing.Text.FontCollection)LorlaRel.RTL.__Global.FontCollection ;
                    for ( int i = 0 ; i < collection.Families.Length ; i++ )
                    {
                        if ( collection.Families[i].Name == context.Owner.Name )
                        {
                            // Point size is the stored pixel height converted to points, then
                            // scaled: a height of -11 at 96 ppi with factor 1.5 gives about 8 *
                            // 1.5 = 12 points.
                            context.Owner.defFont = new System.Drawing.Font(
                                collection.Families[i],
                                -LorlaRel.RTL.__Global.MulDiv( context.Owner.depHeight, 72, context.Owner.depPixelsPerInch ) * context._factor,
                                style,
                                System.Drawing.GraphicsUnit.Point
                            ) ;
                            found = true ;
                            break ;
                        }
                    }
                }

                // Not in the collection, or no collection set: the font is requested by name.
                if ( !found )
                {
                    context.Owner.defFont = new System.Drawing.Font(
                        context.Owner.Name,
                        -LorlaRel.RTL.__Global.MulDiv( context.Owner.depHeight, 72, context.Owner.depPixelsPerInch ) * context._factor,
                        style,
                        System.Drawing.GraphicsUnit.Point
                    ) ;
                }
            }
            catch ( Exception )
            {
                // Any failure above lands here. The family is created by name outside any inner
                // try, so a failure at this step propagates.
                family = new System.Drawing.FontFamily( context.Owner.Name ) ;
                object obj ;
                // The fallback only applies when the requested style is unavailable; otherwise the
                // family is freed and the first exception is rethrown.
                if ( !family.IsStyleAvailable( style ) )
                {
                    try
                    {
                        // Tries Regular, Bold, Italic, then Bold with Italic, taking the first
                        // style the family offers and writing it back to Style. If none is
                        // available, the requested style is kept for the retry.
                        if ( family.IsStyleAvailable( System.Drawing.FontStyle.Regular ) )
                        {
                            style = System.Drawing.FontStyle.Regular ;
                            // This goes through SetStyle after ArchiveState, so the field now
                            // differs from the snapshot and the object is dirty; PrepareFont
                            // clears the flag once the build returns.
                            context.Owner.Style = 0 ;
                        }
                        else if ( family.IsStyleAvailable( System.Drawing.FontStyle.Bold ) )
                        {
                            style = System.Drawing.FontStyle.Bold ;
                            context.Owner.Style = LorlaRel.NDK.DRAROVEL_FontStyle.Bold ;
                        }
                        else if ( family.IsStyleAvailable( System.Drawing.FontStyle.Italic ) )
                        {
                            style = System.Drawing.FontStyle.Italic ;
                            context.Owner.Style = LorlaRel.NDK.DRAROVEL_FontStyle.Italic ;
                        }
                        else if ( family.IsStyleAvailable( System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic ) )
                        {
                            style = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic ;
                            context.Owner.Style = LorlaRel.NDK.DRAROVEL_FontStyle.Bold | LorlaRel.NDK.DRAROVEL_FontStyle.Italic ;
                        }

                        // Frees whatever defFont holds at this point before assigning the retried
                        // font.
                        obj = context.Owner.defFont ;
                        LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                        context.Owner.defFont = (System.Drawing.Font)obj ;
                        context.Owner.defFont = new System.Drawing.Font(
                            context.Owner.Name,
                            -LorlaRel.RTL.__Global.MulDiv( context.Owner.depHeight, 72, context.Owner.depPixelsPerInch ) * context._factor,
                            style,
                            System.Drawing.GraphicsUnit.Point
                        ) ;
                    }
                    finally
                    {
                        // The family is freed whether or not the retry succeeds.
                        obj = family ;
                        LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                    }
                }
                else
                {
                    obj = family ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                    throw ;
                }
            }
        }

        /// <summary>
        /// Passed by ref to the static helpers: Owner is the font being built, and _factor is the
        /// scale applied to its point size.
        /// </summary>
        internal struct FontBuildContext
        {
            public DRAROVEL_InternalFont Owner ;
            public float _factor ;
        }
    }
}
