using System;
using System.Globalization;
using System.Text;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Reads JSON text into a tree of DRAROVEL_JSONObject nodes.
    /// </summary>
    public class DRAROVEL_JSONTokenizer : DRAROVEL_ObjectDisposable
    {
        private String FText;
        private int FPos;

        /// <summary>
        /// Called after each array element with the text position and length; setting abort stops
        /// the parse with an exception.
        /// </summary>
        public DRAROVEL_JSONProgressEvent ProgressEvent;

        /// <summary>
        /// Parses _data; throws EGIS_Exception on malformed text.
        /// </summary>
        public DRAROVEL_JSONObject Parse( String _data )
        {
            // Null input becomes empty text, which fails on the first peek.
            FText = _data ?? "";
            FPos = 0;
            var result = readValue();
            skipSpace();
            // Only whitespace may follow the top-level value. For example, "1 2" fails at the "2".
            if ( FPos < FText.Length ) fail();
            return result;
        }

        private void fail()
        {
            // The reported position is where reading stopped.
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEBADFORMAT ), "JSON", FPos );
        }

        private void skipSpace()
        {
            while ( ( FPos < FText.Length ) && Char.IsWhiteSpace( FText[FPos] ) ) FPos++;
        }

        private char peek()
        {
            // Skips whitespace first, so FPos then points at the returned character. Fails at end
            // of text.
            skipSpace();
            if ( FPos >= FText.Length ) fail();
            return FText[FPos];
        }

        private void expect( char _c )
        {
            if ( peek() != _c ) fail();
            FPos++;
        }

        private bool word( String _w )
        {
            // There is no check for a following letter. "truex" reads "true" and then fails at the
            // separator check in the caller or in Parse.
            if ( String.CompareOrdinal( FText, FPos, _w, 0, _w.Length ) != 0 ) return false;
            FPos += _w.Length;
            return true;
        }

        private DRAROVEL_JSONObject readValue()
        {
            char c = peek();
            if ( c == '{' )
            {
                FPos++;
                var obj = new DRAROVEL_JSONObject( DRAROVEL_JSONType.Object );
                if ( peek() == '}' ) { FPos++; return obj; }
                do
                {
                    // Keys must be quoted strings, so a trailing comma as in {"a":1,} fails here.
                    if ( peek() != '"' ) fail();
                    String key = readString();
                    expect( ':' );
                    obj.AddPair( key, readValue() );
                    // The next non-space character is consumed. ',' continues the loop, and
                    // anything else must be the closing bracket.
                    c = peek();
                    FPos++;
                } while ( c == ',' );
                if ( c != '}' ) fail();
                return obj;
            }
            if ( c == '[' )
            {
                FPos++;
                var arr = new DRAROVEL_JSONObject( DRAROVEL_JSONType.Array );
                if ( peek() == ']' ) { FPos++; return arr; }
                do
                {
                    arr.AsArray.Add( readValue() );
                    // Reported after every element of every array, nested ones included, with the
                    // current position and the total text length.
                    if ( ProgressEvent != null )
                    {
                        bool abort = false;
                        ProgressEvent( this, FPos, FText.Length, ref abort );
                        // An abort raises the same error as malformed text.
                        if ( abort ) fail();
                    }
                    c = peek();
                    FPos++;
                } while ( c == ',' );
                if ( c != ']' ) fail();
                return arr;
            }
            if ( c == '"' ) return new DRAROVEL_JSONObject( readString() );
            if ( word( "true" ) ) return new DRAROVEL_JSONObject( true );
            if ( word( "false" ) ) return new DRAROVEL_JSONObject( false );
            if ( word( "null" ) ) return new DRAROVEL_JSONObject( DRAROVEL_JSONType.Null );
            // Anything else is read as a number. An empty run, for example after "[1,", fails in
            // readNumber.
            return readNumber();
        }

        private DRAROVEL_JSONObject readNumber()
        {
            int start = FPos;
            while ( ( FPos < FText.Length ) && ( "+-0123456789.eE".IndexOf( FText[FPos] ) >= 0 ) ) FPos++;
            String s = FText.Substring( start, FPos - start );
            int i;
            double d;
            // Whole values that fit Int32 become int nodes. "1e3", "1.0" and "3000000000" become
            // doubles.
            if ( Int32.TryParse( s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i ) )
                return new DRAROVEL_JSONObject( i );
            if ( !Double.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) ) fail();
            return new DRAROVEL_JSONObject( d );
        }

        private String readString()
        {
            var sb = new StringBuilder();
            // Skips the opening quote, which the caller has already checked.
            FPos++;
            while ( true )
            {
                if ( FPos >= FText.Length ) fail();
                char c = FText[FPos++];
                if ( c == '"' ) break;
                // Unescaped characters, control characters included, are copied as they are.
                if ( c != '\\' ) { sb.Append( c ); continue; }
                if ( FPos >= FText.Length ) fail();
                c = FText[FPos++];
                switch ( c )
                {
                    case 'b': sb.Append( '\b' ); break;
                    case 'f': sb.Append( '\f' ); break;
                    case 'n': sb.Append( '\n' ); break;
                    case 'r': sb.Append( '\r' ); break;
                    case 't': sb.Append( '\t' ); break;
                    case 'u':
                        // Needs four more characters. Non-hex digits make Convert throw
                        // FormatException.
                        if ( FPos + 4 > FText.Length ) fail();
                        sb.Append( (char)Convert.ToInt32( FText.Substring( FPos, 4 ), 16 ) );
                        FPos += 4;
                        break;
                    // Covers \" \\ \/, and any other escaped character is kept literally.
                    default: sb.Append( c ); break;
                }
            }
            return sb.ToString();
        }
    }
}
