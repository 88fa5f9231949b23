/*
 * Turns a small HTML-like markup string into styled text and draws it through a renderer. The
 * constructor runs three passes in a fixed order. doInit tokenizes the text with parseHtml, and
 * re-reads it with parsePlain if an error is flagged. doLayout wraps the tokens into lines by
 * width and trims lines below height, and doAlign sums line sizes into BoundingBox. Tokenizing and
 * layout share the renderer's canvas font as mutable state: tags change it before tokens are
 * created, and each pass that touches it saves and restores it. Draw later paints the stored
 * lines, optionally rotated and shadowed, offsetting each line by the alignment.
 */
using System ;
using System.Drawing ;
using System.Text ;
using RTL = LorlaRel.RTL ;

using LorlaRel.RTL ;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Simple html label renderer.
	/// </summary>
	public class DRAROVEL_HtmlLabel : DRAROVEL_ObjectDisposable
	{
		/// <summary>
		/// Set by doAlign from the laid-out lines; its origin is 0,0 and it spans tokenswidth by
		/// tokenshight.
		/// </summary>
		internal Rectangle FBoundingBox ;
		internal DRAROVEL_RendererAbstract FRenderer ;
		/// <summary>
		/// Laid-out lines (HtmlLabelLine) in top-to-bottom order, built by doLayout and read by
		/// doAlign and drawLines.
		/// </summary>
		internal TObjectList<Object> lines ;
		internal DRAROVEL_LabelAlignment FAlign ;
		/// <summary>
		/// Attributes of the tag being parsed, keyed by upper-cased name; cleared at the start of
		/// every parseHtml call, so parseTag sees only the current tag's attributes.
		/// </summary>
		internal TStringList attributes ;
		/// <summary>
		/// Font saved by FONT/FNT and reassigned by their closing tags; only one is kept, so a
		/// nested FONT replaces the font an outer closing tag would restore.
		/// </summary>
		internal DRAROVEL_Font si_font ;
		/// <summary>
		/// Color saved by CLR and put back by /CLR.
		/// </summary>
		internal DRAROVEL_Color color ;
		/// <summary>
		/// Flat token stream built through addToken by the tokenizers and consumed in order by
		/// doLayout.
		/// </summary>
		internal TObjectList<Object> tokens ;
		/// <summary>
		/// Available area in pixels: width drives wrapping and truncation in doLayout, height
		/// decides which trailing lines are dropped.
		/// </summary>
		internal int width ;
		internal int height ;
		/// <summary>
		/// Content size summed by doAlign and used for FBoundingBox.
		/// </summary>
		internal int tokenswidth ;
		internal int tokenshight ;
		/// <summary>
		/// Read cursor into FHtmlText shared by both tokenizers; it persists between calls so each
		/// call resumes where the previous token ended, and doInit sets it to 0 before each pass.
		/// </summary>
		internal int err_position ;
		/// <summary>
		/// Set when a tokenizer reaches its error state; doInit checks it to decide on the
		/// plain-text fallback.
		/// </summary>
		internal bool err_set ;
		internal String FHtmlText ;
		/// <summary>
		/// cap and low upper- or lower-case word characters (UCP/SCP tags), cap taking precedence;
		/// nbsp makes spaces emit the 0x2 character instead of a collapsible space (NBSP tag).
		/// </summary>
		internal bool cap ;
		internal bool low ;
		internal bool nbsp ;

		/// <summary>
		/// Releases the four objects the constructor allocated, then the base class; FRenderer is
		/// not released here.
		/// </summary>
		protected internal override void doDestroy()
		{
			{
				Object __temp_Object0 = lines ;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object0 ) ;
				lines = (LorlaRel.RTL.TObjectList<object>)__temp_Object0 ;
			}

			{
				Object __temp_Object1 = attributes ;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object1 ) ;
				attributes = (LorlaRel.RTL.TStringList)__temp_Object1 ;
			}

			{
				Object __temp_Object2 = si_font ;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object2 ) ;
				si_font = (DRAROVEL_Font)__temp_Object2 ;
			}

			{
				Object __temp_Object3 = tokens ;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object3 ) ;
				tokens = (LorlaRel.RTL.TObjectList<object>)__temp_Object3 ;
			}

			base.doDestroy() ;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public DRAROVEL_HtmlLabel(
			DRAROVEL_RendererAbstract _renderer,
			String _text,
			DRAROVEL_LabelAlignment _align,
			int _width,
			int _height
		)
		{
		    dz.M7xdy9o0nyDgeRAAAy();
		    Internal.gSk.t6mT();
			// Stored before the passes run, since doInit, doLayout and doAlign all read these
			// fields.
			FRenderer = _renderer ;
			FHtmlText = _text ;
			FAlign    = _align ;
			width     = _width ;
			height    = _height ;
			cap       = false ;
			low       = false ;
			nbsp      = false ;

			// Containers must exist before doInit, which fills attributes and tokens and may
			// assign si_font.
			lines = new TObjectList<Object>( true ) ;
			attributes = new TStringList() ;
			si_font = new DRAROVEL_Font() ;
			tokens = new TObjectList<Object>( true ) ;

			// Each pass consumes the previous one's output: layout reads tokens from doInit,
			// alignment reads lines from doLayout.
			doInit() ;

			doLayout() ;

			doAlign() ;
		}

		// Tokenizer

		internal struct TokenContext
		{
		    /// <summary>
		    /// owner lets the static helpers reach the cursor and token list; ch holds the
		    /// character at owner.err_position, or '\0' past the end; len is the text length.
		    /// </summary>
		    public DRAROVEL_HtmlLabel owner;
		    public System.Text.StringBuilder attr_name;
		    public System.Text.StringBuilder attr_value;
		    public int len;
		    public char ch;
		}

		/// <summary>
		/// Releases the old builder through FreeObject and stores a fresh empty one through the
		/// ref, so whichever field or local the caller passed now refers to the new builder.
		/// </summary>
		internal static void resetBuilder(
		    ref DRAROVEL_HtmlLabel.TokenContext _ctx, ref System.Text.StringBuilder _builder
		) {
		    Object __temp_Object4 = _builder ;
		    LorlaRel.RTL.__Global.FreeObject( ref __temp_Object4 ) ;
		    _builder = (System.Text.StringBuilder)__temp_Object4 ;
		    _builder = new System.Text.StringBuilder();
		}

		internal static void createBuilder(
		    ref DRAROVEL_HtmlLabel.TokenContext _ctx, ref System.Text.StringBuilder _builder
		) {
		    _builder = new System.Text.StringBuilder();
		}

		/// <summary>
		/// Stores the pending attribute with its name upper-cased and its value as typed, then
		/// empties both builders for the next attribute; size="3" is stored as SIZE=3.
		/// </summary>
		internal static void storeAttribute(
		    ref DRAROVEL_HtmlLabel.TokenContext _ctx
		) {
		    _ctx.owner.attributes.set_Values(
		        RTL.__Global.UpperCase( _ctx.attr_name.ToString() ),
		        _ctx.attr_value.ToString()
		    ) ;
		    resetBuilder( ref _ctx, ref _ctx.attr_name ) ;
		    resetBuilder( ref _ctx, ref _ctx.attr_value ) ;
		}

		/// <summary>
		/// Reads one token, or one run of whitespace and breaks, starting at err_position and
		/// appends it through addToken. Returns true after making progress, false when the cursor
		/// is already at the end or on error; doInit calls it until it returns false.
		/// </summary>
		internal bool parseHtml() {
			var ctx = new TokenContext ();

			int state;

			StringBuilder s = null;
			String saved;

			int script, chscript;
			bool done = false;

			ctx.owner = this;
			script = 0;

			err_set = false;

			bool Result = false;

			state = 1;

			// Null text counts as empty, so the check below returns false at once.
			ctx.len = (this.FHtmlText == null) ? 0 : this.FHtmlText.Length;
			attributes.Clear();

			// Every call passes this check, so reaching the end of the text is what ends doInit's
			// loop.
			if (this.err_position >= ctx.len)
			    return Result;

			createBuilder( ref ctx, ref s );

			createBuilder( ref ctx, ref ctx.attr_value );
			createBuilder( ref ctx, ref ctx.attr_name );

			// ch is primed here and kept in step with the cursor by nextChar.
			ctx.ch = this.FHtmlText[this.err_position];

            // The loop ends when a state completes the token or when the text runs out; in the
            // latter case the partial buffer is flushed after the loop.
            while (!done && this.err_position < ctx.len)
			{
				switch( state )
				{
					case 1		: /* plain */
						{
							// Clearing script lets each new word take its script value from its
							// own first character.
							script = 0;

							if (ctx.ch == '<')
							{
								state = 9;
								nextChar( ref ctx );
							}
							else if (ctx.ch == '&')
							{
								state = 7;
								nextChar( ref ctx );
							}
							else if (ctx.ch == '\u000D')
							{
								// Whitespace does not end the call, so a run of breaks and spaces
								// is consumed at once and collapsed by addToken; for CR LF, the CR
								// gives a break and the LF a space that addToken drops after the
								// break.
								addToken( new String((char)0xD, 1) );
								nextChar( ref ctx );
							}
							else if (ctx.ch == ' ')
							{
                                if (nbsp)
								    addToken( new String((char)0x2, 1) );
      						    else
            						addToken( new String((char)0x20, 1) );
                                nextChar( ref ctx );
							}
							else if (ctx.ch < 32)
							{
                                // Control characters such as tab and LF are handled like a space.
                                if (nbsp)
								    addToken( new String((char)0x2, 1) );
      						    else
            						addToken( new String((char)0x20, 1) );
     						    nextChar( ref ctx );
							}
							else
							    state = 4;
						}
						break;

					case 2		: /* space */
						{
							if (ctx.ch == '\u000D')
							{
								addToken( new String((char)0xD, 1 ) );
								nextChar( ref ctx );
							}
							else if (ctx.ch > 32)
							    state = 3;
							else
							{
							    addToken(new String((char)0x20, 1));
							    nextChar( ref ctx );
							}
						}
						break;

					case 3		: /* end of space */
						{
    						if (nbsp)
							    addToken( new String((char)0x2, 1) );
							else
							    addToken( new String((char)0x20, 1) );
							resetBuilder( ref ctx, ref s );
							done = true;
						}
						break;

					case 4		: /* word */
						{
							// A word ends without consuming the character at '<', '&', CR, space
							// or a control character, so that character starts the next call. A
							// '>' in a word leads to the error state: "a > b" makes doInit re-read
							// the whole text as plain text.
							if (ctx.ch == '<')
							    state = 6;
							else if (ctx.ch == '>')
							    state = 15;
							else if (ctx.ch == '&')
							    state = 6;
							else if (ctx.ch == '\u000D')
							    state = 6;
							else if (ctx.ch == ' ')
							    state = 6;
							else
							if (ctx.ch < 32)
							    state = 6;
							else
							{
							    if (ctx.ch != ' ')
							    {
							        // The first character's itL value is kept in script; a later
							        // character with a different value ends the word, and continue
							        // skips the progress update so state 6 emits the word with the
							        // cursor still on that character.
							        chscript = __Global.itL(ctx.ch);
							        if (script == 0)
							            script = chscript;
							        else if (chscript != script)
							        {
							            state = 6;
							            continue;
							        }
							    }

								// Case flags apply per character as it is appended; cap is checked
								// first.
								if ( cap )
									s.Append( RTL.__Global.UpCase( ctx.ch ) );
								else if ( low )
									s.Append( RTL.__Global.LowCase( ctx.ch ) );
								else
									s.Append( ctx.ch );
								nextChar( ref ctx );
							}
						}
						break;

					case 6		: /* end of word */
						{
							// Emits the buffer and finishes the call; the next call resumes at the
							// character that ended the word.
							addToken( s.ToString() );
							resetBuilder( ref ctx, ref s );
							done = true;
						}
						break;

					case 7		: /* special */
						{
							// Characters after '&' gather until ';'. If '<' comes first the text
							// is emitted as a literal word with '&' restored: "&x<b>" yields the
							// word "&x" and the tag starts the next call.
							if (ctx.ch == ';')
							    state = 8;
							else if (ctx.ch == '<')
							{
								saved = s.ToString();
								resetBuilder( ref ctx, ref s );
								s.Append('&');
								s.Append(saved);
								state = 6;
							}
							else
							{
								s.Append(ctx.ch);
								nextChar( ref ctx );
							}
						}
						break;

					case 8		: /* end of special */
						{
							// Consumes the ';' before decoding; an unknown name decodes to an
							// empty string, so that entity produces no token.
							nextChar( ref ctx );

							saved = decodeSpecial( s.ToString() );

							if (!RTL.__Global.IsStringEmpty(saved))
								addToken( saved );

							resetBuilder( ref ctx, ref s );
							done = true;
						}
						break;

					case 9		: /* tag */
						{
							// The tag name gathers until '>', or until whitespace, which switches
							// to attribute parsing; a second '<' inside a tag leads to the error
							// state and the plain-text fallback.
							if (ctx.ch == '>')
							    state = 10;
							else if (ctx.ch == '<')
							    state = 15;
							else if (ctx.ch <= 32)
							{
							    state = 11;
							    nextChar( ref ctx );
							}
							else
							{
							    s.Append(ctx.ch);
							    nextChar( ref ctx );
							}
						}
						break;

					case 10		: /* end of tag */
						{
							// Consumes the '>'. parseTag may change the canvas font or flags and
							// returns a token only for BR, /BR, P, /P and HR.
							nextChar( ref ctx );

							saved = parseTag( s.ToString() );

							if (!RTL.__Global.IsStringEmpty(saved))
								addToken( saved );

							resetBuilder( ref ctx, ref s );
							done = true;
						}
						break;

					case 11		: /* tag attribute name */
						{
							// Whitespace between attributes is skipped; a name runs until '=' or
							// '>'.
							if (ctx.ch <= 32)
							    nextChar( ref ctx );
							else if (ctx.ch == '>')
							    state = 10;
							else if (ctx.ch == '=')
							{
							    state = 12;
							    nextChar( ref ctx );
							}
							else
							{
							    ctx.attr_name.Append( ctx.ch );
							    nextChar( ref ctx );
							}
						}
						break;

					case 12		: /* tag attribute value */
						{
							// A value counts as quoted only if it starts with '"'; otherwise state
							// 14 reads it starting with the current, unconsumed character.
							if (ctx.ch == '"')
							{
							    state = 13;
							    nextChar( ref ctx );
							}
							else
							    state = 14;
						}
						break;

					case 13		: /* quoted attribute value */
						{
							// A '>' inside a quoted value still closes the tag, storing what was
							// read so far.
							if (ctx.ch == '"')
							{
								storeAttribute( ref ctx );
								nextChar( ref ctx );
								state = 11;
							}
							else if (ctx.ch == '>')
							{
								storeAttribute( ref ctx );
							    state = 10;
							}
							else
							{
								ctx.attr_value.Append( ctx.ch );
								nextChar( ref ctx );
							}
						}
						break;

					case 14		: /* unquoted attribute value */
						{
							// An unquoted value ends at whitespace or '>', and the ending
							// character is left for the next state to handle.
							if (ctx.ch <= 32)
							{
								storeAttribute( ref ctx );
								state = 11;
							}
							else if (ctx.ch == '>')
							{
								storeAttribute( ref ctx );
							    state = 10;
							}
							else
							{
								ctx.attr_value.Append( ctx.ch );
								nextChar( ref ctx );
							}
						}
						break;

					// Reached through state 15; Result is forced to false so doInit stops calling
					// and falls back to parsePlain.
					default		: /* error */
						{
							err_set = true;
							Result = false;
							done = true;
						}
						break;
				}

				// State 1 never finishes a token on its own step, so any call that starts before
				// the end of the text returns true unless it reaches the error state.
				if (!done)
				    Result = true;
			}

			// Flushes a token cut off by the end of the text: a trailing "&amp" yields the tokens
			// "&" and "amp", and an unterminated "<b" yields the word "b".
			if (s.Length > 0)
			{
				if (state == 7)
    				addToken( new String((char)0x26, 1) ) ;

				addToken( s.ToString() );
			}


			{
				Object __temp_Object5 = ctx.attr_name;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object5 ) ;
				ctx.attr_name = (System.Text.StringBuilder)__temp_Object5 ;
			}

			{
				Object __temp_Object6 = ctx.attr_value ;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object6 ) ;
				ctx.attr_value = (System.Text.StringBuilder)__temp_Object6 ;
			}

			{
				Object __temp_Object7 = s ;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object7 ) ;
				s = (System.Text.StringBuilder)__temp_Object7 ;
			}


			return Result ;
		}

		/// <summary>
		/// Advances the shared cursor; at the end ch becomes '\0', and the loop condition stops
		/// before that character is processed.
		/// </summary>
		internal static void nextChar(
			ref DRAROVEL_HtmlLabel.TokenContext _ctx
		)
		    {
			_ctx.owner.err_position = _ctx.owner.err_position + 1;
			if (_ctx.owner.err_position < _ctx.len)
				_ctx.ch = _ctx.owner.FHtmlText[_ctx.owner.err_position];
			else
				_ctx.ch = '\x00';
		}

		// Plain text tokenizer

		bool parsePlain()
		{
			// Same cursor and calling contract as parseHtml, but without markup: '<', '>' and '&'
			// are ordinary word characters, so the text appears literally.
			var ctx = new PlainTokenContext() ;

		    int state;

			StringBuilder s = null;

			bool done = false;

			ctx.owner = this;

			err_set = false;

			bool Result = false;

			state = 1;

			ctx.len = (this.FHtmlText == null) ? 0 : this.FHtmlText.Length;
			attributes.Clear();

			if (this.err_position >= ctx.len)
				return Result;

			createPlainBuilder( ref ctx, ref s );

			ctx.ch = this.FHtmlText[this.err_position];

            while (!done && this.err_position < ctx.len)
			{
				switch( state )
				{
					case 1		: /* plain */
						{
							// CR gives a break. A space goes through state 2, which emits a space
							// token per whitespace character until a visible one, then state 3
							// emits one more; addToken collapses these to a single space.
							if (ctx.ch == '\u000D')
							{
								addToken( new String((char)0xD, 1 ) );
								nextPlainChar( ref ctx );
							}
							else if (ctx.ch == ' ')
							    state = 2;
							else if (ctx.ch < 32)
							{
								// A lone control character becomes a one-space token.
								s.Append( ' ' );
								nextPlainChar( ref ctx );
							    state = 6;
							}
							else
							    state = 4;
						}
						break;

					case 2		: /* space */
						{
							if (ctx.ch == '\u000D')
							{
								addToken( new String((char)0xD, 1 ) );
								nextPlainChar( ref ctx );
							}
							else if (ctx.ch > 32)
							    state = 3;
							else
							{
							    addToken( new String((char)0x20, 1 ) );
							    nextPlainChar( ref ctx );
							}
						}
						break;

					case 3		: /* end of space */
						{
							addToken( new String((char)0x20, 1 ) );
							resetPlainBuilder( ref ctx, ref s );
							done = true;
						}
						break;

					case 4		: /* word */
						{
							if (ctx.ch == '\u000D')
							    state = 6;
							else if (ctx.ch == ' ')
							    state = 6;
							else if (ctx.ch < 32)
							{
								// A control character inside a word becomes a space kept at the
								// end of that word: a tab between "ab" and "c" gives the tokens
								// "ab " and "c".
								s.Append( ' ' );
								nextPlainChar( ref ctx );
							    state = 6;
							}
							else
							{
								s.Append( ctx.ch );
								nextPlainChar( ref ctx );
							}
						}
						break;

					case 5		: /* trailing spaces */
						{
							if (ctx.ch > 32)
							    state = 6;
							else
							{
								s.Append( ' ' );
								nextPlainChar( ref ctx );
							}
						}
						break;

					case 6		: /* end of word */
						{
							addToken( s.ToString() );
							resetPlainBuilder( ref ctx, ref s );
							done = true;
						}
						break;

					default		: /* error */
						{
							err_set = true;
							Result = false;
							done = true;
						}
						break;
				}

				if (!done)
				    Result = true;
			}

			// Flushes a word cut off by the end of the text.
			if (s.Length > 0)
			    addToken(s.ToString());


			{
				Object __temp_Object8 = s ;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object8 ) ;
				s = (System.Text.StringBuilder)__temp_Object8 ;
			}


			return Result ;
		}

		/// <summary>
		/// Like TokenContext but without attribute builders, since plain text has no tags.
		/// </summary>
		internal struct PlainTokenContext
		{
		    public DRAROVEL_HtmlLabel owner;
		    public int len;
		    public char ch;
		}

		internal static void resetPlainBuilder(
			ref DRAROVEL_HtmlLabel.PlainTokenContext _ctx, ref System.Text.StringBuilder _builder
		)
		{
		    Object __temp_Object9 = _builder;
		    LorlaRel.RTL.__Global.FreeObject( ref __temp_Object9 ) ;
		    _builder = (System.Text.StringBuilder)__temp_Object9 ;
		    _builder = new System.Text.StringBuilder();
		}

		internal static void createPlainBuilder(
			ref DRAROVEL_HtmlLabel.PlainTokenContext _ctx, ref System.Text.StringBuilder _builder
		)
		{
		    _builder = new System.Text.StringBuilder();
		}

		internal static void nextPlainChar(
			ref DRAROVEL_HtmlLabel.PlainTokenContext _ctx
		)
		{
			_ctx.owner.err_position = _ctx.owner.err_position + 1;
			if (_ctx.owner.err_position < _ctx.len)
				_ctx.ch = _ctx.owner.FHtmlText[_ctx.owner.err_position];
			else
				_ctx.ch = '\x00';
		}

		/// <summary>
		/// Convert HTML label into list of tokens.
		/// </summary>
		void doInit()
		{
		    // Without a renderer nothing is tokenized and tokens stays empty. The canvas font is
		    // snapshotted because tags change it while tokens are created, and it is restored in
		    // finally.
		    DRAROVEL_Font ofont ;

			if (FRenderer == null)
				return;

			ofont = new DRAROVEL_Font();
			ofont.Assign( FRenderer.CanvasFont );

			try
			{
				err_position = 0;

				// All the work is in the condition: each parseHtml call adds one token or
				// whitespace run, until a call reports no progress or an error.
				do { }   while(   parseHtml()   ) ;

				// On error the partial HTML result is discarded and the text is re-read from
				// position 0 as plain text.
				if (err_set)
				{
					attributes.Clear();
					tokens.Clear();

					err_position = 0;
					do  { }   while(   parsePlain()    ) ;

				}

			}
			finally
			{
				FRenderer.CanvasFont.Assign( ofont ) ;
				Object __temp_Object10 = ofont;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object10 ) ;
				ofont = (DRAROVEL_Font)__temp_Object10 ;
			}
		}

		/// <summary>
		/// Convert list of tokens into list of lines.
		/// </summary>
		void doLayout()
		{
			// A small state machine: state 1 fetches and classifies a token, 2 appends it to the
			// current line, 3 starts a new line first, 4 handles a break, and 5 puts a rule on a
			// line of its own. A line is opened up front so the first token has somewhere to go.
			var ctx = new LayoutContext() ;

		    ctx.owner = this ;

		    ctx.lin = null ;
		    addLine( ref ctx ) ;

		    int state = 0 ;
		    Internal.HtmlLabelToken T = null ;
		    bool done = false ;

		    ctx.i = 0 ;
            while ( !done )
            {

            switch (state)
            {
                case 0:
                    state = 1;
                    break ;

                case 1:
                    T = nextToken(ref ctx);
                    if (T == null)
                    {
                        done = true;
                        break;
                    }

                    if (T.IsLineBreak)
                        state = 4;
                    else if (T.IsRule)
                        state = 5;
                    else if ((ctx.lin.Width + T.Extent.X <= width) ||
                             (!ctx.lin.HasTokens()))
                        state = 2;
                    else
                        state = 3;
                    break;

                case 2:
                    // A token too wide even for an empty line is shortened: its font goes on the
                    // canvas so CanvasTextExtent measures in that font, then characters are
                    // dropped from the end until it fits, and an emptied text gets width 0.
                    if (ctx.lin.NextX + T.Extent.X > width)
                        FRenderer.CanvasFont.Assign(T.Font);

                    while (ctx.lin.Width + T.Extent.X > width)
                    {
                        RTL.__Global.SetLengthStr(ref T.Text, ( T.Text == null ? 0 : T.Text.Length ) - 1) ;

                        if (RTL.__Global.IsStringEmpty(T.Text))
                            T.Extent.X = 0;
                        else
                            T.Extent = FRenderer.CanvasTextExtent(T.Text);
                    }

                    ctx.lin.Add(T);

                    state = 1;
                    break;

                case 3:
                    // A new line is started only if the current one is not empty, so a wrap right
                    // after a break reuses that blank line.
                    if (!ctx.lin.IsEmpty())
                        addLine(ref ctx);

                    if (ctx.lin.NextX + T.Extent.X > width)
                        FRenderer.CanvasFont.Assign(T.Font);

                    // Here NextX is compared, and the token is shortened the same way until it
                    // fits on the fresh line.
                    while (ctx.lin.NextX + T.Extent.X > width)
                    {
                        RTL.__Global.SetLengthStr( ref T.Text, ( T.Text == null ? 0 : T.Text.Length ) - 1 ) ;

                        T.Extent = FRenderer.CanvasTextExtent(T.Text);
                    }

                    ctx.lin.Add(T);
                    state = 1;
                    break;

                // The break token itself is not added to any line; only a new line is opened
                // below.
                case 4:
                    addLine(ref ctx);
                    state = 1;
                    break;

                // Closes the current line, puts the rule token on a line alone, then opens
                // another.
                case 5:
                    addLine(ref ctx);
                    ctx.lin.Add(T);
                    addLine(ref ctx);
                    state = 1;
                    break;
            }

            }

            // Remove lines which doesn't fit into height
			for ( ctx.i = lines.Count - 1 ; ctx.i >= 0 ; ctx.i-- )
			{
			    // Trims from the bottom while a line's bottom (Top+Height) exceeds height,
			    // stopping at the first that fits; height 30 with 14-pixel lines at tops 0, 14 and
			    // 28 removes only the third (bottom 42).
			    ctx.lin = lines[ctx.i] as Internal.HtmlLabelLine ;
				if ( ctx.lin.Height + ctx.lin.Top > height )
					lines.Delete(ctx.i);
				else
					break;
			}

		}


		/// <summary>
		/// Calculate bounding box after Line object is created but before
		/// align is performed
		/// </summary>
		void doAlign()
		{
			// For left, center and right alignment all lines count; for any other value only the
			// first line, matching drawLines, which stops after the first line then. Width is the
			// largest TextWidth+LeftMargin, height the sum of line heights.
			int i, cnt;

			Internal.HtmlLabelLine oline ;

			tokenswidth = 0;
			tokenshight = 0;

			switch( FAlign )
			{
				case DRAROVEL_LabelAlignment.LeftJustify :
					cnt = lines.Count;
					break;
				case DRAROVEL_LabelAlignment.Center :
					cnt = lines.Count;
					break;
				case DRAROVEL_LabelAlignment.RightJustify :
					cnt = lines.Count;
					break;
				default :
					cnt = LorlaRel.RTL.__Global.Min( 1, lines.Count );
					break;
			}

			for( i = 0 ; i <= cnt - 1 ; i++ )
    		{
				oline = lines[i] as Internal.HtmlLabelLine;
				tokenswidth = LorlaRel.RTL.__Global.Max( tokenswidth, oline.TextWidth + oline.LeftMargin );

				tokenshight += oline.Height;
			}

			FBoundingBox = LorlaRel.RTL.__Global.Rect(
			    0,
			    0,
			    tokenswidth > 0 ? tokenswidth - 1 : 0,
			    tokenshight > 0 ? tokenshight - 1 : 0
			);
		}

		/// <summary>
		/// Decode special characters.
		/// </summary>
		internal string decodeSpecial(	string _value)
		{
		   // Matches case-insensitively on AMP, NBSP, GT and LT and returns an empty string
		   // otherwise; NBSP decodes to 0x2, the same character the NBSP tag emits for spaces.
		   string tmp, Result = "";

			tmp = LorlaRel.RTL.__Global.UpperCase( _value ) ;
			if (tmp == "AMP")
			    Result = new String((char)0x26, 1);
			else if (tmp == "NBSP")
			    Result = new String((char)0x2, 1);
			else if (tmp == "GT")
			    Result = new String((char)0x3E, 1);
			else if (tmp == "LT")
			    Result = new String((char)0x3C, 1);
			return Result;
		}

		/// <summary>
		/// Receives only the tag name, the attributes already being in attributes, and matches it
		/// case-insensitively. Style tags set or clear one bit of the canvas font style, so B,
		/// STRONG and BOL all set Bold and any of their closers clears it. FONT/FNT apply
		/// attributes and their closers reassign si_font; CLR, UCP, SCP and NBSP set the color or
		/// flags. Returns CR for BR, /BR, P and /P, 0x1 for HR, and an empty string otherwise, so
		/// unknown tags have no effect.
		/// </summary>
		internal String parseTag(	String _value)
		{
		    String tmp;

			String Result = "";


			tmp = LorlaRel.RTL.__Global.UpperCase(_value);

			DRAROVEL_FontStyle fs, f;

			if (tmp == new String((char)0x42, 1))
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Bold;
				FRenderer.CanvasFont.Style = fs | f;
			}

			else if (tmp == "/B")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Bold;
				// And-not removes only this bit, leaving the other style bits as they were.
				FRenderer.CanvasFont.Style = (DRAROVEL_FontStyle)((int)fs & ~(int)f);
			}

			else if (tmp == new String((char)0x49, 1))
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Italic;
				FRenderer.CanvasFont.Style = fs | f;
			}

			else if (tmp == "/I")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Italic;
				FRenderer.CanvasFont.Style = (DRAROVEL_FontStyle)((int)fs & ~(int)f);
			}

			else if (tmp == new String((char)0x55, 1))
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Underline;
				FRenderer.CanvasFont.Style = fs | f;
			}

			else if (tmp == "/U")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Underline;
				FRenderer.CanvasFont.Style = (DRAROVEL_FontStyle)((int)fs & ~(int)f);
			}

			else if (tmp == "HR")
			    Result = new String((char)0x1, 1);

			else if (tmp == "BR")
			    Result = new String((char)0xD, 1);

			else if (tmp == "/BR")
			    Result = new String((char)0xD, 1);

			else if (tmp == new String((char)0x50, 1))
			    Result = new String((char)0xD, 1);

			else if (tmp == "/P")
			    Result = new String((char)0xD, 1);

			else if (tmp == "FONT")
			    parseFontAttributes();

			else if (tmp == "/FONT")
				FRenderer.CanvasFont.Assign(si_font);

			else if (tmp == "STRONG")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Bold;
				FRenderer.CanvasFont.Style = fs | f;
			}

			else if (tmp == "/STRONG")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Bold;
				FRenderer.CanvasFont.Style = (DRAROVEL_FontStyle)((int)fs & ~(int)f);
			}

			else if (tmp == "FNT")
			    parseFontAttributes();
			else if (tmp == "/FNT")
				FRenderer.CanvasFont.Assign( si_font );

			else if (tmp == "CLR")
			    parseColorAttributes();

			else if (tmp == "/CLR")
			    FRenderer.CanvasFont.Color = color;

			else if (tmp == "UCP")
			    cap = true;

			else if (tmp == "/UCP")
			    cap = false;

			else if (tmp == "SCP")
			    low = true;

			else if (tmp == "/SCP")
			    low = false;

			else if (tmp == "BOL")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Bold;
				FRenderer.CanvasFont.Style = fs | f;
			}

			else if (tmp == "/BOL")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Bold;
				FRenderer.CanvasFont.Style = (DRAROVEL_FontStyle)((int)fs & ~(int)f);
			}

			else if (tmp == "ITA")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Italic;
				FRenderer.CanvasFont.Style = fs | f;
			}

			else if (tmp == "/ITA")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Italic;
				FRenderer.CanvasFont.Style = (DRAROVEL_FontStyle)((int)fs & ~(int)f);
			}

			else if (tmp == "UND")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Underline;
				FRenderer.CanvasFont.Style = fs | f;
			}

			else if (tmp == "/UND")
			{
				fs = FRenderer.CanvasFont.Style;
				f = DRAROVEL_FontStyle.Underline;
				FRenderer.CanvasFont.Style = (DRAROVEL_FontStyle)((int)fs & ~(int)f);
			}

			else if (tmp == "NBSP")
			    nbsp = true;

			else if (tmp == "/NBSP")
			    nbsp = false;

			// Only the returned text becomes a token; style changes act on the canvas font picked
			// up by later tokens.
			return Result;
		}
		/// <summary>
		/// Append text.
		/// </summary>
		internal void addToken( string _value)
		{
			// A space first removes trailing space tokens and is then added once, only if a
			// previous token exists and is not a line break, so leading spaces, runs and spaces
			// after breaks disappear. A break removes trailing spaces before itself. Anything
			// else, 0x2 included, is added as is, built from FRenderer after any font changes made
			// by earlier tags.
			int i;

			if ( _value == new String((char)0x20, 1))
			{
				for( i = this.tokens.Count - 1 ; 0 <= i ; i-- )
				{
					if ((this.tokens[i] as Internal.HtmlLabelToken).IsSpace)
					    this.tokens.Delete(i);
					else
					    break;
				}
				i = this.tokens.Count - 1;
				if ((i >= 0) && (!(this.tokens[i] as Internal.HtmlLabelToken).IsLineBreak))
				    this.tokens.Add(new Internal.HtmlLabelToken(FRenderer, new String((char)0x20, 1)));
			}

			else if (_value == new String((char)0xD, 1))
			{
				for( i = this.tokens.Count - 1 ; 0 <= i ; i-- )
				{
					if ((this.tokens[i] as Internal.HtmlLabelToken).IsSpace)
					    this.tokens.Delete(i);
					else
					    break;
				}
				this.tokens.Add(new Internal.HtmlLabelToken(FRenderer, new String((char)0xD, 1)));
			}

			else
			    this.tokens.Add(new Internal.HtmlLabelToken(FRenderer, _value));
		}

		/// <summary>
		/// Parse Attributes for font.
		/// </summary>
		internal void parseFontAttributes()
		{
			// Saves the canvas font in si_font for the closing tag, then applies NAME, SIZE, SCALE
			// and COLOR when present; parse or assignment errors are swallowed, leaving that
			// property unchanged.
			String _val;

			si_font.Assign(FRenderer.CanvasFont);

			_val = attributes.get_Values("NAME");

			if (!RTL.__Global.IsStringEmpty(_val))
			{
				try
				{
					FRenderer.CanvasFont.Name = _val;
				}
				catch ( System.Exception )
				{
				}
			}

			_val = attributes.get_Values("SIZE");

			if (!RTL.__Global.IsStringEmpty(_val))
			{
				try
				{
					FRenderer.CanvasFont.Size = ( int )RTL.__Global.StrToInt(_val);
				}
				catch ( System.Exception )
				{
				}
			}

			// SCALE is a percentage of the size after SIZE: SIZE=10 with SCALE=150 gives
			// 10*150/100 = 15.
			_val = attributes.get_Values("SCALE");

			if (!RTL.__Global.IsStringEmpty(_val))
			{
				try
				{
					FRenderer.CanvasFont.Size = FRenderer.CanvasFont.Size * RTL.__Global.StrToInt(_val) / 100;
				}
				catch ( System.Exception )
				{
				}
			}

			// Matched against fifteen color names; any other value is read as hex digits by
			// htmlToColor.
			_val = RTL.__Global.UpperCase(attributes.get_Values("COLOR"));

			if (!RTL.__Global.IsStringEmpty(_val))
			{
				if (_val == "BLACK")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Black;
				else if (_val == "BLUE")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Blue;
				else if (_val == "FUCHSIA")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Fuchsia;
				else if (_val == "GRAY")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Gray;
				else if (_val == "GREEN")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Green;
				else if (_val == "LIME")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Lime;
				else if (_val == "MAROON")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Maroon;
				else if (_val == "NAVY")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Navy;
				else if (_val == "OLIVE")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Olive;
				else if (_val == "PURPLE")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Purple;
				else if (_val == "RED")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Red;
				else if (_val == "SILVER")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Silver;
				else if (_val == "TEAL")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Teal;
				else if (_val == "WHITE")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.White;
				else if (_val == "YELLOW")
				    FRenderer.CanvasFont.Color = DRAROVEL_Color.Yellow;
				else
					FRenderer.CanvasFont.Color = htmlToColor(_val);
			}
		}

		/// <summary>
		/// Convert HTML color value to DRAROVEL_Color.
		/// </summary>
		/// <param name="_value">
		/// color as hexadecimal RRGGBB text
		/// </param>
		/// <returns>
		/// DRAROVEL_Color value
		/// </returns>
		internal DRAROVEL_Color htmlToColor(string _value)
		{
		    // Takes three two-character pieces at positions 1, 3 and 5, prefixes each with "$" for
		    // StrToInt, and uses 0 for any piece that fails, so a short or malformed value still
		    // yields a color.
		    byte r1, r2, r3;
		    DRAROVEL_Color wart ;

			try
			{
				r1 = (byte)LorlaRel.RTL.__Global.StrToInt("$" + LorlaRel.RTL.__Global.Copy(_value, 1, 2));
			}
			catch ( System.Exception )
			{
				r1 = 0;
			}

			try
			{
				r2 = (byte)LorlaRel.RTL.__Global.StrToInt("$" + LorlaRel.RTL.__Global.Copy(_value, 3, 2));
			}
			catch ( System.Exception )
			{
				r2 = 0;
			}

			try
			{
				r3 = (byte)LorlaRel.RTL.__Global.StrToInt("$" + LorlaRel.RTL.__Global.Copy(_value, 5, 2));
			}
			catch ( System.Exception )
			{
				r3 = 0;
			}

			wart = DRAROVEL_Color.FromRGB(r1, r2, r3);
			return wart;
		}


		/// <summary>
		/// Parse attributes for color string.
		/// </summary>
		internal void parseColorAttributes()
		{
			// Saves the current color for /CLR, then builds the new color from RED, GREEN and
			// BLUE; a missing or unparsable component counts as 0, so RED=255 alone gives pure
			// red.
			string _val;
			byte _r = 0, _g = 0, _b = 0;

			color = FRenderer.CanvasFont.Color;

			_val = attributes.get_Values("RED");
			if (!LorlaRel.RTL.__Global.IsStringEmpty(_val))
			{
				try
				{
					_r = (byte)LorlaRel.RTL.__Global.StrToInt(_val);
				}
				catch ( System.Exception )
				{
				}
			}

			_val = attributes.get_Values("GREEN");
			if (!LorlaRel.RTL.__Global.IsStringEmpty(_val))
			{
				try
				{
					_g = (byte)LorlaRel.RTL.__Global.StrToInt(_val);
				}
				catch ( System.Exception )
				{
				}
			}

			_val = attributes.get_Values("BLUE");
			if (!LorlaRel.RTL.__Global.IsStringEmpty(_val))
			{
				try
				{
					_b = (byte)LorlaRel.RTL.__Global.StrToInt(_val);
				}
				catch ( System.Exception )
				{
				}
			}

			FRenderer.CanvasFont.Color = DRAROVEL_Color.FromRGB(_r, _g, _b);

		}

		/// <summary>
		/// Returns the token at i and advances; null at the end, which ends doLayout's loop.
		/// </summary>
		internal static Internal.HtmlLabelToken nextToken( ref DRAROVEL_HtmlLabel.LayoutContext _ctx ) {
		    Internal.HtmlLabelToken Result;
			if (_ctx.i < _ctx.owner.tokens.Count)
			{
				Result = _ctx.owner.tokens[_ctx.i] as Internal.HtmlLabelToken;
				_ctx.i = (_ctx.i) + 1;
			}
			else
				Result = null;
			return Result;
		}

		/// <summary>
		/// The new line starts at the current line's Top+Height, or at 0 for the first, and becomes
		/// ctx.lin; its Top is fixed here, so the previous line must already be complete.
		/// </summary>
		internal static void addLine(
			ref DRAROVEL_HtmlLabel.LayoutContext _ctx
		)
		{
			int y;

			if (_ctx.lin != null)
				y = _ctx.lin.Top + _ctx.lin.Height;
			else
				y = 0;

			_ctx.lin = new Internal.HtmlLabelLine();
			_ctx.lin.Top = y;
			_ctx.owner.lines.Add(_ctx.lin);
		}

		/// <summary>
		/// Carries the token index, the owner and the line being filled through the static layout
		/// helpers.
		/// </summary>
		internal struct LayoutContext
		{
		    public int i;
		    public DRAROVEL_HtmlLabel owner;
		    public Internal.HtmlLabelLine lin;
		}

		/// <summary>
		/// Carries the line index, origin, area width and alignment offset passed to each line,
		/// plus the override color used for shadow passes.
		/// </summary>
		internal struct DrawContext
		{
		    public bool _force_color;
		    public DRAROVEL_HtmlLabel owner;
		    public int i;
		    public int x;
		    public int y;
		    public int xoff;
		    public int w;
		    public DRAROVEL_Color _forced_color;
		}

		/// <summary>
		/// Uses DrawInColor for shadow passes so every token is painted in the forced color.
		/// </summary>
		internal static void drawLine(
			ref DRAROVEL_HtmlLabel.DrawContext _ctx
		)
		{
			if (_ctx._force_color)
				(_ctx.owner.lines[_ctx.i] as Internal.HtmlLabelLine).DrawInColor( _ctx.x, _ctx.y, _ctx.xoff, _ctx.w, _ctx._forced_color);
			else
				(_ctx.owner.lines[_ctx.i] as Internal.HtmlLabelLine).Draw(_ctx.x, _ctx.y, _ctx.xoff, _ctx.w);
		}

		/// <summary>
		/// Draw text on canvas.
		/// </summary>
		/// <param name="_rect">
		///  rectangle where text will be drawn; drawing area for big enough text will be larger
		/// </param>
		/// <param name="_angle">
		///  rotation angle
		/// </param>
		/// <param name="_origin">
		///  point around which the text is rotated</param>
		/// <param name="_shadow_width">shadow width in pixels</param>
		/// <param name="_shadow_color">shadow color</param>
		public void Draw( Rectangle _rect, double _angle, Point _origin, int _shadow_width, DRAROVEL_Color _shadow_color)
		{
			// A rotation around _origin is set only for a nonzero angle and cleared in finally. A
			// positive shadow width draws the text in the shadow color at every offset of a
			// square, (2w+1)^2 passes, e.g. 9 for width 1 with the centre included; the normal
			// pass then goes on top.
			Rectangle rect = _rect;
			if (_angle != 0)
				FRenderer.CanvasSetTransformation(_angle, System.Convert.ToInt32(_origin.X), System.Convert.ToInt32(_origin.Y));

			try
			{
       			if (_shadow_width > 0 )
				{
					for( int dx = -_shadow_width ; dx <= _shadow_width ; dx++ )
					{
						for( int dy = -_shadow_width ; dy <= _shadow_width ; dy++)
						{
							Rectangle shadow = LorlaRel.RTL.__Global.Rect(rect.Left + dx, rect.Top + dy, rect.Right
		                        + dx, rect.Bottom + dy);

		                    drawLines( shadow, true, _shadow_color);
						}
					}
				}

                drawLines( rect, false, DRAROVEL_Color.Black );

			}
			finally
			{
                if (_angle != 0)
					FRenderer.CanvasClearTransformation();
			}
		}

		/// <summary>
		/// The area width is Right-Left+1, e.g. Left 10 and Right 109 give 100. A 60-wide line gets
		/// offset 0 when left-aligned, (100-60)/2 = 20 when centered and 40 when right-aligned; any
		/// other alignment draws only the first line. The canvas font is snapshotted and restored
		/// in finally.
		/// </summary>
		internal void drawLines(Rectangle _rect, bool _force_color, DRAROVEL_Color _forced_color)
		{
			DRAROVEL_Font nfont;
			bool stop = false;

   			var ctx = new DrawContext() ;

	        ctx._force_color   = _force_color ;
		    ctx.owner   = this ;
   			ctx._forced_color     = _forced_color ;

			ctx.w = ( int )( _rect.Right - _rect.Left + 1);

			ctx.x = System.Convert.ToInt32(_rect.Left);
			ctx.y = System.Convert.ToInt32(_rect.Top);

			nfont = new DRAROVEL_Font();
			nfont.Assign(FRenderer.CanvasFont);
			try
			{
				for( ctx.i = 0 ; ctx.i <= lines.Count - 1 ; ctx.i++ )
			    {
				switch( FAlign )
				{
					case DRAROVEL_LabelAlignment.LeftJustify :
						{
							ctx.xoff = 0;
							drawLine( ref ctx );
						}
						break;

					case DRAROVEL_LabelAlignment.Center :
						{
							ctx.xoff = (int )RTL.__Global.RoundS((ctx.w - (lines[ctx.i] as Internal.HtmlLabelLine).TextWidth) / 2.0);

							drawLine( ref ctx );
						}
						break;

					case DRAROVEL_LabelAlignment.RightJustify :
						{
							ctx.xoff = ( int )( ctx.w - (lines[ctx.i] as Internal.HtmlLabelLine).TextWidth );

							drawLine( ref ctx );
						}
						break;

					default :
						{
							ctx.xoff = 0;
							drawLine( ref ctx );
							stop = true;
						}
						break;
				}
				if (stop)
				    break;
				}
			}
			finally
			{
				FRenderer.CanvasFont.Assign(nfont);
				Object __temp_Object11 = nfont;
				LorlaRel.RTL.__Global.FreeObject( ref __temp_Object11 ) ;
				nfont = (DRAROVEL_Font)__temp_Object11 ;
			}
		}
		/// <summary>
		/// Get the overall bounding rectangle occupied by a Drawn text.
		/// </summary>
		public Rectangle BoundingBox
		{
			// Computed once by doAlign in the constructor; its origin is 0,0 whatever rectangle
			// Draw later receives.
			get
			{
				return FBoundingBox;
			}
		}
	}

}
