/*
 * Reads and writes one symbol-set record as a fixed sequence of stream fields: subsymbol index,
 * background colour, background style code, border colour, border width, border style code and
 * FileOverlap. load reads the fields in the same order that save writes them, so any change to one
 * method must be made in the other as well. The two style fields are stored as small integer
 * codes. Matching switch tables in each method turn these codes into DRAROVEL_BrushStyle and
 * DRAROVEL_PenStyle values and back.
 */
namespace Internal
{
    using System.Diagnostics.CodeAnalysis;

    using LorlaRel.NDK;
    using LorlaRel.RTL;

    class DRAROVEL_InternalSymbolSet {
        public int subsymbol_idx ;
        public uint backgroundColor ;
        public DRAROVEL_BrushStyle backgroundStyle ;
        public uint borderColor ;
        public int borderWidth ;
        public DRAROVEL_PenStyle borderStyle ;
        public int FileOverlap ;
        
        /// <summary>
        /// Reads all seven fields in order and returns the sum of the values returned by the seven
        /// read calls.
        /// </summary>
        public int load(
            DRAROVEL_BaseStream _stream
        )
        {
            int bstyle=0, lstyle=0;
            int sum = 0;

            sum += _stream.ReadInteger( ref this.subsymbol_idx ) ;
            sum += _stream.ReadCardinal( ref this.backgroundColor ) ;
            // The background style arrives as a plain integer. Codes 0 to 7 select a brush style,
            // and any other value, negative ones included, falls back to Solid. So a stored 9
            // loads as Solid and is written back as 0 by save.
            sum += _stream.ReadInteger( ref bstyle );
            switch ( bstyle ) {
                case 0: 
                    backgroundStyle = DRAROVEL_BrushStyle.Solid ;
                    break ;
                case 1:
                    backgroundStyle = DRAROVEL_BrushStyle.Clear ;
                    break ;
                case 2:
                    backgroundStyle = DRAROVEL_BrushStyle.Horizontal ;
                    break ;
                case 3:
                    backgroundStyle = DRAROVEL_BrushStyle.Vertical ;
                    break ;
                case 4:
                    backgroundStyle = DRAROVEL_BrushStyle.FDiagonal ;
                    break ;
                case 5:
                    backgroundStyle = DRAROVEL_BrushStyle.BDiagonal ;
                    break ;
                case 6:
                    backgroundStyle = DRAROVEL_BrushStyle.Cross ;
                    break ; 
                case 7:
                    backgroundStyle = DRAROVEL_BrushStyle.DiagCross ;
                    break ;
                default: 
                    backgroundStyle = DRAROVEL_BrushStyle.Solid ;
                    break ;
            } // switch

            sum += _stream.ReadCardinal( ref this.borderColor ) ;
            sum += _stream.ReadInteger( ref this.borderWidth ) ;
            // Pen style codes run from 0 to 5, with 5 meaning Clear. Any other value loads as
            // Solid.
            sum += _stream.ReadInteger( ref lstyle ) ;
            switch ( lstyle ) {
                case 0: 
                    borderStyle = DRAROVEL_PenStyle.Solid ;
                    break ;
                case 1:
                    borderStyle = DRAROVEL_PenStyle.Dash ;
                    break ;
                case 2:
                    borderStyle = DRAROVEL_PenStyle.Dot ;
                    break ;
                case 3:
                    borderStyle = DRAROVEL_PenStyle.DashDot ;
                    break ;
                case 4:
                    borderStyle = DRAROVEL_PenStyle.DashDotDot ;
                    break ;
                case 5:
                    borderStyle = DRAROVEL_PenStyle.Clear ;
                    break ;
                default:
                    borderStyle = DRAROVEL_PenStyle.Solid ;
                    break ;
            } // switch

            sum += _stream.ReadInteger( ref this.FileOverlap ) ;
            return sum;
        }

        /// <summary>
        /// Writes the fields in exactly the order load reads them, turning both styles back into
        /// their integer codes.
        /// </summary>
        public int save(
            DRAROVEL_BaseStream _stream
        )
        {
            int bstyle;
            int lstyle;
            int sum = 0 ;

            _stream.WriteInteger( this.subsymbol_idx ) ;
            _stream.WriteCardinal( this.backgroundColor ) ;

            // This table must mirror the one in load. For example, Cross is 6 in both. Changing
            // one side alone would give existing stored records different styles when they are
            // read.
            switch ( this.backgroundStyle ) {
                case DRAROVEL_BrushStyle.Solid: 
                    bstyle = 0 ;
                    break ;
                case DRAROVEL_BrushStyle.Clear:
                    bstyle = 1 ;
                    break ;
                case DRAROVEL_BrushStyle.Horizontal:
                    bstyle = 2 ;
                    break ;
                case DRAROVEL_BrushStyle.Vertical:
                    bstyle = 3 ;
                    break ;
                case DRAROVEL_BrushStyle.FDiagonal:
                    bstyle = 4 ;
                    break ;
                case DRAROVEL_BrushStyle.BDiagonal:
                    bstyle = 5 ;
                    break ;
                case DRAROVEL_BrushStyle.Cross:
                    bstyle = 6 ;
                    break ; 
                case DRAROVEL_BrushStyle.DiagCross:
                    bstyle = 7 ;
                    break ;
                default: 
                    bstyle = 0 ;
                    break ;
            } // switch
            sum += _stream.WriteInteger( bstyle );

            _stream.WriteCardinal( this.borderColor ) ;
            _stream.WriteInteger( borderWidth ) ;

            // Mirrors the pen table in load. A pen style the table does not list is written as 0,
            // so it reads back as Solid.
            switch ( this.borderStyle ) {
                case DRAROVEL_PenStyle.Solid: 
                    lstyle = 0 ;
                    break ;
                case DRAROVEL_PenStyle.Dash:
                    lstyle = 1 ;
                    break ;
                case DRAROVEL_PenStyle.Dot:
                    lstyle = 2 ;
                    break ;
                case DRAROVEL_PenStyle.DashDot:
                    lstyle = 3 ;
                    break ;
                case DRAROVEL_PenStyle.DashDotDot:
                    lstyle = 4 ;
                    break ;
                case DRAROVEL_PenStyle.Clear:
                    lstyle = 5 ;
                    break ;
                default:
                    lstyle = 0 ;
                    break ;
            } // switch
            sum += _stream.WriteInteger( lstyle );

            _stream.WriteInteger( FileOverlap ) ;

            return sum;
        }
    }
} // namespace
