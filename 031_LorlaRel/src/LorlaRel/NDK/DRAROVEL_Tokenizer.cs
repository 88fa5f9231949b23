using System;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Splits text into tokens; the tokens are left in Result.
    /// </summary>
    public class DRAROVEL_Tokenizer : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Tokens of the last split.
        /// </summary>
        public TStrings Result { get; } = new TStringList();

        /// <summary>
        /// Splits _text at each _separator outside double quotes; tokens are trimmed and lose
        /// their enclosing quotes ("" inside quotes stands for one quote).
        /// </summary>
        public void ExecuteEx( String _text, char _separator = ',' )
        {
            Execute( _text, new char[] { _separator } );
        }

        /// <summary>
        /// As ExecuteEx, where any one of _separators ends a token.
        /// </summary>
        public void Execute( String _text, char[] _separators )
        {
            Result.Clear();
            if ( String.IsNullOrEmpty( _text ) ) return;
            var token = new StringBuilder();
            bool quoted = false;
            for ( int i = 0; i < _text.Length; i++ )
            {
                char c = _text[i];
                if ( c == '"' )
                {
                    if ( quoted && ( i + 1 < _text.Length ) && ( _text[i + 1] == '"' ) )
                    {
                        token.Append( c );
                        i++;
                    }
                    else
                        quoted = !quoted;
                }
                else if ( ( Array.IndexOf( _separators, c ) >= 0 ) && !quoted )
                {
                    Result.Add( token.ToString().Trim() );
                    token.Clear();
                }
                else
                    token.Append( c );
            }
            Result.Add( token.ToString().Trim() );
        }
    }
}
