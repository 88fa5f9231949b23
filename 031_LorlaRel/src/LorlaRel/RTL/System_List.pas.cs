/*
 * Provides a string list with name=value and delimited-text handling, and an in-memory INI file
 * built on it. TStrings keeps T_stringsItem pairs of a string and an attached object in FItems and
 * compares strings case-insensitively. It raises OnChanging/OnChange around each edit unless a
 * BeginUpdate/EndUpdate batch is open. Text, DelimitedText and the load/save methods convert
 * between the list and lines or delimited fields. TStringList adds a sorted mode with binary
 * search and duplicate handling. TMemIniFile parses lines into FSections, a TStringList of section
 * names whose objects hold each section's name=value lines, and writes them back only from
 * UpdateFile.
 */
namespace LorlaRel.RTL {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;
    using System.Timers;
    using Microsoft.Win32;

	/// <inheritdoc/>
	public class DRAROVEL_Object {

		/// <inheritdoc/>
		protected internal virtual void doDestroy(
		) {
		}

		/// <inheritdoc/>
		public DRAROVEL_Object(
		) {
		}

	}

	/// <inheritdoc/>
	public class DRAROVEL_ObjectDisposable : DRAROVEL_Object , IDisposable {

		/// <inheritdoc/>
		public virtual void Dispose(
		) {
			// Dispose only runs the doDestroy hook, which is empty in DRAROVEL_Object, so
			// subclasses put their cleanup in a doDestroy override.
			doDestroy();
		}

		/// <inheritdoc/>
		public DRAROVEL_ObjectDisposable(
		) {
		}

	}

	/// <inheritdoc/>
	public class TStrings {

		/// <inheritdoc/>
		internal int FUpdateCount;

		/// <inheritdoc/>
		internal List<Object> FItems;

		/// <inheritdoc/>
		internal TNotifyEvent FOnChange;

		/// <inheritdoc/>
		internal TNotifyEvent FOnChanging;

		/// <inheritdoc/>
		internal char FDelimiter;

		/// <inheritdoc/>
		internal bool FStrictDelimiter;

		/// <inheritdoc/>
		internal String FQuoteChar;

		/// <inheritdoc/>
		internal bool FReadRaw;

		/// <inheritdoc/>
		public TStrings(
		) {
			{
				// The defaults give comma-separated, double-quoted, non-strict DelimitedText and
				// no change handlers. QuoteChar has no setter, so the quote always stays one
				// double-quote character.
				this.FItems = new List<Object>( ) ;
				this.FDelimiter = Convert.ToChar( ',' ) ;
				this.FQuoteChar = new System.String( Convert.ToChar('"') , 1) ;

				this.FOnChange = null;
				this.FOnChanging = null;
				this.FReadRaw  = false;
				this.FStrictDelimiter  = false;
			}
		}

		/// <inheritdoc/>
		internal void changing() {
			{
				// Notifications are suppressed while FUpdateCount is above zero. BeginUpdate fires
				// changing before incrementing and EndUpdate fires changed after decrementing. A
				// batch therefore reports one OnChanging at its start and one OnChange at its end,
				// and nested batches report only at the outermost level.
				if (this.FUpdateCount == 0) {
					if ( this.FOnChanging != null) {
						this.FOnChanging(this);
					}
				}
			}
		}

		/// <inheritdoc/>
		internal void changed() {
			{
				if (this.FUpdateCount == 0) {
					if ( this.FOnChange != null) {
						this.FOnChange(this);
					}
				}
			}
		}

		/// <inheritdoc/>
		protected internal int cmpStrings(
			String _item1 ,
			String _item2
		) {
			int Result = default( int );

			{
				// This case-insensitive, culture-invariant comparison is shared by IndexOf,
				// IndexOfName, Find and sorting, so "Key" and "KEY" count as the same string
				// throughout these lists.
				Result = String.Compare(_item1, _item2, true, System.Globalization.CultureInfo.InvariantCulture);
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal int cmpItems(
			object _item1,
			object _item2
		) {
			TStrings self = this;
			// Only the string part of each pair decides the order, which gives TStringList.Sort
			// the same ordering that Find's binary search expects.
			string str1 = (_item1 as T_stringsItem).FString;
			string str2 = (_item2 as T_stringsItem).FString;
			int Result = self.cmpStrings( str1 , str2 ) ;

			return Result;
		}

		/// <inheritdoc/>
		protected internal int fget_Count() {
			int Result = default( int );

			{
				Result = this.FItems.Count ;
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal int fget_Capacity() {
			int Result = default( int );

			{
				Result = this.FItems.Capacity ;
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_Capacity(
			int _value
		) {
			{
				// List<T>.Capacity throws ArgumentOutOfRangeException when set below Count.
				if ( this.FItems.Capacity != _value) {
					this.FItems.Capacity = _value;
				}
			}
		}

		/// <inheritdoc/>
		protected internal String fget_String(
			int _index
		) {
			String Result = default( String );

			{
				// An index outside 0..Count-1 throws from the List indexer.
				Result = (this.FItems [_index] as T_stringsItem).FString;
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_String(
			int _index ,
			String _item
		) {
			TStrings self = this;
			{
				// Only the string is replaced: the attached object stays, and a sorted TStringList
				// is not re-sorted by this write.
				self.changing() ;
				(this.FItems [_index] as T_stringsItem).FString = _item;
				self.changed() ;
			}
		}

		/// <inheritdoc/>
		protected internal Object fget_Object(
			int _index
		) {
			Object Result = default( Object );

			{
				Result = (this.FItems [_index] as T_stringsItem).FObject;
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_Object(
			int _index ,
			Object _item
		) {
			TStrings self = this;
			{
				self.changing() ;
				(this.FItems [_index] as T_stringsItem).FObject = _item;
				self.changed() ;
			}
		}

		/// <inheritdoc/>
		protected internal String fget_Name(
			int _index
		) {
			TStrings self = this;
			int p = default( int );
			String Result = default( String );

			// The name is the text before the first '=', so "a=b=c" gives "a" and a line without
			// '=' gives an empty name.
			p = self [_index] .IndexOf( Convert.ToChar( '=' ) ) ;
			if ( p >= 0) {
				Result = self [_index] .Substring(0, p );
			} else {
				Result = "";
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal String fget_Value(
			String _name
		) {
			TStrings self = this;
			int i = default( int );
			int p = default( int );
			String Result = default( String );

			Result = "" ;
			// Lookup goes through IndexOfName, so matching is case-insensitive, only lines holding
			// '=' are considered, and a missing name yields "". The value is everything after the
			// first '=', so "a=b=c" yields "b=c".
			i = self.IndexOfName( _name  ) ;
			if ( i < 0) {
				return Result;
			}

			p = self [i] .IndexOf( Convert.ToChar( '=' ) ) ;
			if ( p >= 0) {
				Result = self [i] .Substring( p + 1 ) ;
			} else {
				Result = "";
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal String fget_Value(
			int _index
		) {
			TStrings self = this;
			int p = default( int );
			String Result = default( String );

			Result = "" ;
			// A negative index gives "" instead of throwing, but an index at or past Count still
			// throws from the indexer.
			if ( _index < 0) {
				return Result;
			}

			p = self [_index] .IndexOf( Convert.ToChar( '=' ) ) ;
			if ( p >= 0) {
				Result = self [_index] .Substring( p + 1 ) ;
			} else {
				Result = "";
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_Value(
			String _name ,
			String _value
		) {
			TStrings self = this;
			int i = default( int );

			i = self.IndexOfName( _name  ) ;
			// A missing name is appended as an empty line and then overwritten, so it lands
			// wherever Add placed it. The whole line is rewritten with the caller's spelling:
			// setting "key" to 2 over "Key=1" leaves "key=2", and the line keeps its object.
			if ( i < 0) {
				i = self.Add( "" ) ;
			}

			self [i] = _name + "=" + _value;
		}

		/// <inheritdoc/>
		protected internal String fget_Text() {
			TStrings self = this;
			int i = default( int );
			StringBuilder str = new StringBuilder();
			// Lines are joined with Environment.NewLine and nothing follows the last one.
			// ["a","b"] gives "a" + NewLine + "b", and an empty list gives "".
			int stop = self.Count - 1;
			i = 0;
			if ( i <= stop ) {
				stop++;
				do {
					str.Append( self [i] );
					if (i != self.Count - 1) {
						str.Append( System.Environment.NewLine );
					}
					i = i + 1;
				} while ( i != stop );
			}
			string Result = str.ToString() ;

			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_Text(
			String _text
		) {
			TStrings self = this;
			String s = default( String );

			// One batch wraps the Clear and every Add, so listeners see a single change. The early
			// return for null text still runs EndUpdate and leaves the list empty.
			self.BeginUpdate() ;
			try {
				Clear();
				if ( _text == null) {
					return;
				}

				StringReader input = new StringReader(_text);
				try {
					for (; ; ) {
						// StringReader.ReadLine splits on CR, LF or CRLF and drops the terminator,
						// so text ending in a line break adds no extra empty line, and "" adds
						// none at all.
						s = input.ReadLine();
						if ( s == null) {
							break;
						}
						Add( s) ;
					}
				} finally {
					((System.IDisposable)input)?.Dispose();
				}
			} finally {
				self.EndUpdate() ;
			}
		}

		/// <inheritdoc/>
		protected internal String fget_DelimitedText() {
			TStrings self = this;
			int i = default( int );
			int j = default( int );
			String s = default( String );
			StringBuilder e = default( StringBuilder );
			StringBuilder t = default( StringBuilder );
			char cr = default( char );
			bool quotedd = default( bool );
			String Result = default( String );

			Result = "" ;
			int stop = self.Count - 1;
			i = 0;
			if ( i <= stop ) {
				stop++;
				do {
					quotedd = false ;
					// In strict mode items are emitted unchanged and never quoted, so an item
					// holding the delimiter splits apart when read back.
					if (self.FStrictDelimiter) {
						s = self [i];
					} else {
						e = new StringBuilder(self [i]);
						t = new StringBuilder();
						j = 0;
						int stops = e.Length - 1;
						j = 0;
						if ( j <= stops ) {
							stops++;
							do {
								cr = e[j];
								t.Append( cr );
								// Quote characters are doubled, and a quote, the delimiter or a
								// space marks the item for quoting. With a comma delimiter, the
								// items (a b), (c) and (say "hi") give "a b",c,"say ""hi""".
								if ( new System.String( cr , 1) == self.FQuoteChar) {
									t.Append( cr );
									quotedd = true ;
								} else if ( cr == self.FDelimiter) {
									quotedd = true ;
								} else if ( cr == ' ') {
									quotedd = true ;
								}
								j = j + 1;
							} while ( j != stops );
						}
						s = t.ToString();
					}

					if ( quotedd) {
						Result = Result + self.FQuoteChar + s + self.FQuoteChar;
					} else {
						Result = Result + s;
					}

					// A delimiter follows every item except the last, and an empty item becomes an
					// empty field.
					if (i < self.Count - 1) {
						Result = Result + new System.String( self.FDelimiter , 1 ) ;
					}
					i = i + 1;
				} while ( i != stop );
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_DelimitedText(
			String _text
		) {
			TStrings self = this;
			String[] array = default( String[] );
			String arr_item = default( String );
			int j = default( int );

			self.BeginUpdate() ;
			try {
				Clear();
				if ( self.StrictDelimiter) {
					j = 0;
					// The list is cleared first, so the items replace the existing ones; a
					// null text throws.
					array = _text.Split( self.Delimiter , StringSplitOptions.None ) ;
					// Split keeps empty entries, so "a,,b" gives three items with an empty middle
					// one, and "" gives one empty item.
					if ( array != null ) {
						var _len = array.Length;
						for ( ; j < _len; ++j ) {
							arr_item = array[j];
							Add( arr_item) ;
						}
					}
				} else {
					j = 0;
					// Outside strict mode spaces also split unquoted text; quoted items keep
					// spaces and delimiters, and a doubled quote stands for one quote.
					StringBuilder tok = new StringBuilder();
					char q = self.FQuoteChar[0];
					int n = _text.Length;
					// Each pass reads one token and then steps over exactly one separator, so a
					// final pass with j equal to n adds a trailing item. "" gives one empty item
					// and "a," gives "a" and "". "a, b" gives "a", "" and "b", because the comma
					// and the space each end a token.
					while ( j <= n ) {
						tok.Length = 0;
						// A quote counts only at the start of a token. The quoted part runs to the
						// next lone quote or the end of the text, and a doubled quote inside it
						// adds one quote. Text after the closing quote up to the next separator
						// joins the same token, so "x,y",z gives x,y and z.
						if ( j < n && _text[j] == q ) {
							j = j + 1;
							while ( j < n ) {
								if ( _text[j] == q ) {
									if ( j + 1 < n && _text[j + 1] == q ) {
										tok.Append( q );
										j = j + 2;
									} else {
										j = j + 1;
										break;
									}
								} else {
									tok.Append( _text[j] );
									j = j + 1;
								}
							}
						}
						while ( j < n && _text[j] != ' ' && _text[j] != self.Delimiter ) {
							tok.Append( _text[j] );
							j = j + 1;
						}
						Add( tok.ToString() ) ;
						j = j + 1;
					}
				}
			} finally {
				self.EndUpdate() ;
			}
		}

		/// <inheritdoc/>
		public void BeginUpdate(
		) {
			TStrings self = this;
			self.changing() ;
			this.FUpdateCount++;
		}

		/// <inheritdoc/>
		public void EndUpdate(
		) {
			TStrings self = this;
			// Calls must be paired. An extra EndUpdate drives the counter below zero, which
			// silences every later notification until BeginUpdate calls bring it back to zero.
			this.FUpdateCount--;
			self.changed() ;
		}

		/// <inheritdoc/>
		public void Assign(
			TStrings _list
		) {
			TStrings self = this;
			int i = default( int );
			int stop = default( int );

			// Clear runs outside the batch and fires its own notification pair. Items are copied
			// through the virtual AddObject, so a sorted TStringList target orders them and
			// filters duplicates. The attached object references are shared with _list, not
			// copied.
			self.Clear() ;
			self.BeginUpdate() ;
			try {
				stop = _list.Count - 1;
				i = 0;
				if (i <= stop) {
					stop++;
					do {
						AddObject( _list[i] , _list.get_Objects(i )) ;
						i = i + 1;
					} while ( i != stop );
				}
			} finally {
				self.EndUpdate() ;
			}
		}

		/// <inheritdoc/>
		public virtual void Clear(
		) {
			TStrings self = this;

			{
				self.changing() ;
				this.FItems.Clear();
				self.changed() ;
			}
		}

		/// <inheritdoc/>
		public virtual int Add(
			String _item
		) {
			int Result = default( int );

			{
				// Add is AddObject with a null object, and TStringList overrides both, so calls
				// here reach its sorted insertion logic.
				Result = AddObject( _item  , null ) ;
			}
			return Result;
		}

		/// <inheritdoc/>
		public virtual int AddObject(
			String _item ,
			object _object
		) {
			TStrings self = this;
			int Result = default( int );

			self.changing() ;
			this.FItems.Add( new T_stringsItem(_item, _object));
			// The new entry is appended last, so its index is Count-1.
			Result = self.Count - 1 ;
			self.changed() ;
			return Result;
		}

		/// <inheritdoc/>
		public void Insert(
			int _index ,
			String _item
		) {
			TStrings self = this;

			{
				self.changing() ;
				// Insert is not virtual and places the entry exactly at _index, even in a sorted
				// TStringList. List.Insert accepts 0..Count and throws outside that range.
				this.FItems.Insert(_index, new T_stringsItem(_item, null));
				self.changed() ;
			}
		}

		/// <inheritdoc/>
		public void Insert(
			int _index ,
			String _item ,
			Object _object
		) {
			TStrings self = this;

			{
				self.changing() ;
				this.FItems.Insert(_index, new T_stringsItem(_item, _object));
				self.changed() ;
			}
		}

		/// <inheritdoc/>
		public int IndexOf(
			String _item
		) {
			TStrings self = this;
			int i = default( int );
			int stop = self.Count - 1;
			i = 0;
			if (i <= stop) {
				stop++;
				do {
					// This is a linear, case-insensitive scan that returns the first match or -1.
					if ( self.cmpStrings( self [i] , _item ) == 0 ) {
						return i;
					}
					i = i + 1;
				} while ( i != stop );
			}
			i = -1;
			return i;
		}

		/// <inheritdoc/>
		public int IndexOfName(
			String _item
		) {
			TStrings self = this;
			int p = default( int );
			String w = default( String );
			int i = default( int );
			int stop = self.Count - 1;
			i = 0;
			if (i <= stop) {
				stop++;
				do {
					// Lines without '=' are skipped, and only the text before the first '=' is
					// compared, so "Key=1" matches "KEY".
					p = self [i] .IndexOf( Convert.ToChar( '=' ) ) ;
					if ( p >= 0) {
						w = self [i] .Substring(0, p );
						if ( self.cmpStrings( w  , _item ) == 0 ) {
							return i;
						}
					}
					i = i + 1;
				} while ( i != stop );
			}
			i = -1;
			return i;
		}

		/// <inheritdoc/>
		public void Exchange(
			int _index1 ,
			int _index2
		) {
			TStrings self = this;
			String tmp = default( String );
			object tmp1 = default( object );

			{
				// Both strings and objects are swapped inside one batch, so listeners see one
				// change. A sorted TStringList is not re-sorted.
				self.BeginUpdate() ;
				try {
					tmp = self [_index1];
					tmp1 = self.get_Objects(_index1 );
					self [_index1] = self [_index2];
					self.set_Objects(_index1, self.get_Objects(_index2 ));
					self [_index2] = tmp;
					self.set_Objects(_index2, tmp1);
				} finally {
					self.EndUpdate() ;
				}
			}
		}

		/// <inheritdoc/>
		public void Sort(
			TListSortCompare _compare
		) {
			TStrings self = this;

			// Lists of 0 or 1 items are left alone. List.Sort is unstable, so equal items may
			// change order, and no change notification is raised.
			if (self.Count > 1) {
				if ( _compare != null) {
					this.FItems.Sort(new T_listSortCompareWrapper<Object>(_compare));
				} else {
					this.FItems.Sort();
				}
			}
		}

		/// <inheritdoc/>
		public void Delete(
			int _index
		) {
			TStrings self = this;

			{
				self.changing() ;
				// Only the entry is removed; its attached object is not disposed.
				this.FItems.RemoveAt(_index);
				self.changed() ;
			}
		}

		/// <inheritdoc/>
		public void Append(
			String _item
		) {
			{
				Add( _item) ;
			}
		}

		/// <inheritdoc/>
		public virtual void AddStrings(
			TStrings _list
		) {
			TStrings self = this;
			int i = default( int );
			int stop = default( int );

			self.BeginUpdate() ;
			try {
				stop = _list.Count - 1;
				i = 0;
				if (i <= stop) {
					stop++;
					do {
						AddObject( _list[i] , _list.get_Objects(i )) ;
						i = i + 1;
					} while ( i != stop );
				}
			} finally {
				self.EndUpdate() ;
			}
		}

		/// <inheritdoc/>
		public void LoadFromFile(
			String _path
		) {
			TStrings self = this;
			{
				self.LoadFromFile(_path , Encoding.Default );
			}
		}

		/// <inheritdoc/>
		public void LoadFromFile(
			String _path ,
			Encoding _enc
		) {
			TStrings self = this;
			String s = default( String );

			self.BeginUpdate() ;
			try {
				// The file is opened before Clear, so a missing or unreadable file throws with the
				// list unchanged while the finally still closes the batch. StreamReader also
				// honors a byte-order mark in the file over _enc.
				StreamReader fstrm = new StreamReader(_path, _enc);
				try {
					Clear();
					for (; ; ) {
						s = fstrm.ReadLine();
						if ( s == null) {
							break;
						}

						Add( s) ;
					}
				} finally {
					((System.IDisposable)fstrm)?.Dispose();
				}
			} finally {
				self.EndUpdate() ;
			}
		}

		/// <inheritdoc/>
		public void LoadFromStream(
			Stream _strm
		) {
			TStrings self = this;
			{
				self.LoadFromStream(_strm , Encoding.Default );
			}
		}

		/// <inheritdoc/>
		public void LoadFromStream(
			Stream _strm ,
			Encoding _enc
		) {
			TStrings self = this;
			String s = default( String );

			// Disposing this StreamReader also closes _strm, so the caller cannot keep using the
			// stream after loading.
			StreamReader fstrm = new StreamReader(_strm, _enc);
			try {
				self.BeginUpdate() ;
				try {
					Clear();
					for (; ; ) {
						s = fstrm.ReadLine();
						if ( s == null) {
							break;
						}

						Add( s) ;
					}
				} finally {
					self.EndUpdate() ;
				}
			} finally {
				((System.IDisposable)fstrm)?.Dispose();
			}
		}

		/// <inheritdoc/>
		public void SaveToFile(
			String _path
		) {
			TStrings self = this;
			{
				self.SaveToFile(_path , Encoding.Default );
			}
		}

		/// <inheritdoc/>
		public void SaveToFile(
			String _path ,
			Encoding _enc
		) {
			TStrings self = this;
			int i = default( int );

			// The file is overwritten, and every line including the last is followed by a line
			// break, which LoadFromFile reads back as the same lines.
			StreamWriter fstrm = new StreamWriter(_path, false, _enc);
			try {
				int stop = self.Count - 1;
				i = 0;
				if (i <= stop) {
					stop++;
					do {
						fstrm.WriteLine(self [i]);
						i = i + 1;
					} while ( i != stop );
				}
			} finally {
				((System.IDisposable)fstrm)?.Dispose();
			}
		}

		/// <inheritdoc/>
		public void SaveToStream(
			Stream _strm
		) {
			TStrings self = this;
			{
				self.SaveToStream(_strm , Encoding.Default );
			}
		}

		/// <inheritdoc/>
		public void SaveToStream(
			Stream _strm ,
			Encoding _enc
		) {
			TStrings self = this;
			int i = default( int );

			// leaveOpen is true, so unlike LoadFromStream the caller's stream stays open.
			// Disposing the writer flushes the text into the stream.
			StreamWriter fstrm = new StreamWriter(_strm, _enc, 256, true);
			try {
				int stop = self.Count - 1;
				i = 0;
				if (i <= stop) {
					stop++;
					do {
						fstrm.WriteLine(self [i]);
						i = i + 1;
					} while ( i != stop );
				}
			} finally {
				((System.IDisposable)fstrm)?.Dispose();
			}
		}
		/// <inheritdoc/>
		public int Count {
			get {
				TStrings self = this;

				return self.fget_Count();
			}
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.IndexerName("Strings")]
		public String this[
			int _index
		] {
			// IndexerName makes the indexer's metadata name Strings instead of Item.
			get {
				TStrings self = this;

				return self.fget_String( _index ) ;
			}
			set {
				TStrings self = this;

				self.fset_String( _index , value ) ;
			}
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.SpecialName]
		public object get_Objects(
			int _index
		) {
			TStrings self = this;

			return self.fget_Object( _index ) ;
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Objects(
			int _index ,
			object value
		) {
			TStrings self = this;

			self.fset_Object( _index , value ) ;
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.SpecialName]
		public String get_Names(
			int _index
		) {
			TStrings self = this;

			return self.fget_Name( _index ) ;
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.SpecialName]
		public String get_Values(
			String _name
		) {
			TStrings self = this;

			return self.fget_Value( _name ) ;
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Values(
			String _name ,
			String value
		) {
			TStrings self = this;

			self.fset_Value( _name , value ) ;
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.SpecialName]
		public String get_ValueFromIndex(
			int _index
		) {
			TStrings self = this;

			return self.fget_Value( _index ) ;
		}
		/// <inheritdoc/>
		public String Text {
			get {
				TStrings self = this;

				return self.fget_Text();
			}
			set {
				TStrings self = this;

				self.fset_Text( value ) ;
			}
		}

		/// <inheritdoc/>
		public int Capacity {
			get {
				TStrings self = this;

				return self.fget_Capacity();
			}
			set {
				TStrings self = this;

				self.fset_Capacity( value ) ;
			}
		}

		/// <inheritdoc/>
		public TNotifyEvent OnChanging {
			get {
				return this.FOnChanging;
			}
			set {
				{
					this.FOnChanging = value;
				}
			}
		}

		/// <inheritdoc/>
		public TNotifyEvent OnChange {
			get {
				return this.FOnChange;
			}
			set {
				{
					this.FOnChange = value;
				}
			}
		}

		/// <inheritdoc/>
		public char Delimiter {
			get {
				return this.FDelimiter;
			}
			set {
				{
					this.FDelimiter = value;
				}
			}
		}

		/// <inheritdoc/>
		public String QuoteChar {
			get {
				return this.FQuoteChar;
			}
		}

		/// <inheritdoc/>
		public bool ReadRaw {
			get {
				return this.FReadRaw;
			}
			set {
				{
					this.FReadRaw = value;
				}
			}
		}

		/// <inheritdoc/>
		public bool StrictDelimiter {
			get {
				return this.FStrictDelimiter;
			}
			set {
				{
					this.FStrictDelimiter = value;
				}
			}
		}

		/// <inheritdoc/>
		public String DelimitedText {
			get {
				TStrings self = this;

				return self.fget_DelimitedText();
			}
			set {
				TStrings self = this;

				self.fset_DelimitedText( value ) ;
			}
		}

	}

	/// <inheritdoc/>
	public class TStringList : TStrings {

		/// <inheritdoc/>
		internal bool FSorted;

		/// <inheritdoc/>
		internal TDuplicates FDuplicates;

		/// <inheritdoc/>
		internal void fset_Sorted(
			bool _value
		) {
			TStringList self = this;
			{
				// Turning Sorted on sorts the current items first; turning it off only clears the
				// flag and keeps the order. Find's binary search relies on the items being in
				// cmpStrings order while the flag is set.
				if ( _value) {
					self.Sort() ;
				}
				this.FSorted = _value;
			}
		}

		/// <inheritdoc/>
		internal bool checkDuplicate(
			String _item ,
			ref int _index
		) {
			TStringList self = this;
			bool Result = default( bool );

			// Find leaves _index at the match or at the insertion point. The result is true only
			// for a found item under a Duplicates value other than dupAccept, and dupError throws
			// instead, so callers treat true as "skip this item".
			Result = self.Find( _item , ref _index ) ;
			if ( FDuplicates == TDuplicates.dupAccept) {
				Result = false ;
			} else if ( FDuplicates == TDuplicates.dupError ) {
				if ( Result) {
					throw new System.Exception("Accessed DRAROVEL_StringList does not accept duplicates.");
				}
			}
			return Result;
		}

		/// <inheritdoc/>
		public TStringList(
		) {
			{
				// Duplicates are accepted by default, so a sorted list keeps equal strings next to
				// each other.
				this.FDuplicates = TDuplicates.dupAccept;
			}
		}

		/// <inheritdoc/>
		public void Sort(
		) {
			TStringList self = this;

			self.Sort(new TListSortCompare(cmpItems));
		}

		/// <inheritdoc/>
		public override int Add(
			String _item
		) {
			TStringList self = this;
			int index = default( int );
			int Result = default( int );

			index = 0 ;
			Result = -1 ;
			// Sorted mode inserts at Find's insertion point. For ["a","c"], Add("b") probes index
			// 0 ("a" < "b", so iL=1), then index 1 ("c" > "b", so iU=0), stops at position 1 and
			// returns 1. An ignored duplicate returns -1 and adds nothing.
			if (this.FSorted ) {
				if ( self.checkDuplicate( _item ,  ref index ) ) {
					return Result;
				}

				if ( index == -1) {
					Insert(0, _item);
					index = 0;
				} else {
					Insert(index, _item);
				}
				Result = index;
			} else
			{
				Result = base.Add( _item ) ;
			}
			return Result;
		}

		/// <inheritdoc/>
		public override int AddObject(
			String _item ,
			Object _object
		) {
			TStringList self = this;
			int index = default( int );
			int Result = default( int );

			index = 0 ;
			if (this.FSorted ) {
				if ( self.checkDuplicate( _item ,  ref index ) ) {
					// An ignored duplicate reports the existing entry's position and keeps its
					// object.
					return index;
				}  ;

				if ( index == -1) {
					Insert(0, _item, _object);
					index = 0;
				} else {
					Insert(index, _item, _object);
				}
				Result = index;
			} else {
				Result = base.AddObject( _item  ,  _object ) ;
			}
			return Result;
		}

		/// <inheritdoc/>
		public override void AddStrings(
			TStrings _list
		) {
			TStringList self = this;
			int i = default( int );
			int index = default( int );
			int stop = default( int );

			// Every item passes through checkDuplicate, so dupError can throw after part of _list
			// is already inserted. No batch is opened, so each insertion fires its own
			// notifications.
			if (this.FSorted ) {
				stop = _list.Count - 1;
				i = 0;
				if (i <= stop) {
					stop++;
					do {
						if ( !self.checkDuplicate( _list[ i]  ,  ref index ) ) {
							// Inserted at the position found by checkDuplicate, so the list stays
							// sorted for the next binary search.
							Insert( index , _list[i] , _list.get_Objects(i ) ) ;
						}  ;
						i = i + 1;
					} while ( i != stop );
				}
				self.Sort() ;
			} else {
				base.AddStrings( _list ) ;
			}
		}

		/// <inheritdoc/>
		public bool Find(
			String _item ,
			ref int _pos
		) {
			TStringList self = this;
			int iL = default( int );
			int iU = default( int );
			bool Result = default( bool );

			Result = false ;
			_pos = -1 ;
			// An unsorted list falls back to a linear scan, leaving _pos at the first match or -1.
			if ( !this.FSorted  ) {
				int stop = self.Count - 1;
				_pos = 0;
				if ( _pos <= stop ) {
					stop++;
					do {
						if ( self.cmpStrings( self [_pos] , _item ) == 0 ) {
							Result = true ;
							return Result;
						}
						_pos = _pos + 1;
					} while ( _pos != stop );
				}
				_pos = -1 ;
				return Result;
			}

			iL = 0;
			iU = self.Count - 1;
			// This binary search runs in cmpStrings order. When duplicates exist it may land on
			// any equal entry, not necessarily the first.
			while ( iL <= iU ) {
				_pos = (iU + iL) / 2;
				if ( self.cmpStrings( self [_pos] , _item ) < 0 ) {
					iL = _pos + 1;
				} else if ( self.cmpStrings( self [_pos] , _item ) > 0 ) {
					iU = _pos - 1;
				} else {
					Result = true ;
					break;
				}
			}
			// On a miss iL is the position that keeps the order: 0 for an empty list, and Count
			// when _item sorts after everything.
			if (iL > iU ) {
				_pos = iL;
			}
			return Result;
		}

		/// <inheritdoc/>
		public bool Sorted {
			get {
				return this.FSorted;
			}
			set {
				{
					TStringList self = this;

					self.fset_Sorted( value ) ;
				}
			}
		}

		/// <inheritdoc/>
		public TDuplicates Duplicates {
			get {
				return this.FDuplicates;
			}
			set {
				{
					// Changing this affects only later additions; existing duplicates stay.
					this.FDuplicates = value;
				}
			}
		}
	}

	/// <inheritdoc/>
	public class T_stringsItem {

		/// <inheritdoc/>
		public String FString;

		/// <inheritdoc/>
		public Object FObject;

		/// <inheritdoc/>
		public T_stringsItem(
			String _string ,
			Object _object
		) {
			this.FString = _string;
			this.FObject = _object;
		}
	}

	/// <inheritdoc/>
	public abstract class TCustomIniFile : DRAROVEL_ObjectDisposable {

		/// <inheritdoc/>
		protected internal String FFileName;

		/// <inheritdoc/>
		public abstract void UpdateFile();

		/// <inheritdoc/>
		public abstract void DeleteKey(
			String _section ,
			String _ident
		);
		/// <inheritdoc/>
		public abstract void EraseSection(
			String _section
		);
		/// <inheritdoc/>
		public abstract void ReadSection(
			String _section ,
			TStrings _strings
		);
		/// <inheritdoc/>
		public abstract void ReadSections(
			TStrings _strings
		);
		/// <inheritdoc/>
		public abstract void ReadSectionValues(
			String _section ,
			TStrings _strings
		);
		/// <inheritdoc/>
		public abstract String ReadString(
			String _section ,
			String _ident ,
			String _default
		);
		/// <inheritdoc/>
		public abstract void WriteString(
			String _section ,
			String _ident ,
			String _value
		);

		/// <inheritdoc/>
		public TCustomIniFile(
			String _fileName
		) {
			{
				this.FFileName = _fileName;
			}
		}

		/// <inheritdoc/>
		public String FileName {
			get {
				return this.FFileName;
			}
		}
	}

	/// <inheritdoc/>
	public class TMemIniFile : TCustomIniFile {

		/// <inheritdoc/>
		internal TStringList FSections;

		/// <inheritdoc/>
		internal void loadFile() {
			TMemIniFile self = this;
			TStringList ini = default( TStringList );
			{
				// A missing file leaves FSections empty, so the instance starts with no sections.
				// Files are read with Encoding.Default.
				if ( !File.Exists( self.FileName  ) ) {
					return;
				}
				ini = new TStringList();
				ini.ReadRaw = true;
				ini.LoadFromFile(self.FileName);
				self.SetStrings(ini);
			}
		}

		/// <inheritdoc/>
		internal TStrings getSection(
			String _section
		) {
			int i = default( int );
			TStrings Result = default( TStrings );

			// Section names match case-insensitively. A missing section is created empty and
			// registered at once, and a file with the same header twice merges both into one
			// section.
			i = this.FSections.IndexOf( _section ) ;
			if ( i >= 0) {
				Result = this.FSections.get_Objects(i ) as TStrings;
			} else {
				Result = new TStringList();
				this.FSections.AddObject( _section  ,  Result ) ;
			}
			return Result;
		}

		/// <inheritdoc/>
		public TMemIniFile(
			String _fileName
		) : base( _fileName ) {
			TMemIniFile self = this;

			{
				this.FSections = new TStringList();
				self.loadFile() ;
			}
		}

		/// <inheritdoc/>
		public void SetStrings(
			TStrings _strings
		) {
			TMemIniFile self = this;
			String s = default( String );
			TStrings section = default( TStrings );
			int pos = default( int );
			int stop = default( int );

			this.FSections.Clear() ;
			stop = _strings.Count - 1;
			int i = 0;
			if ( i <= stop ) {
				stop++;
				do {
					s = _strings[i];
					// Blank lines and lines that start with ';' after trimming are dropped, so
					// comments are not kept and are not written back.
					string s0 = s.Trim( ) ;
					int s1;
					if ( s0 != null) {
						s1 = s0.Length;
					} else {
						s1 = 0;
					}
					if ( ( s1 != 0 ) && !s0.StartsWith( Convert.ToChar( ';' ) ) ) {
						// A trimmed line in brackets starts a section named by its trimmed inside,
						// so "[ Main ]" selects "Main".
						if ( s0.StartsWith( Convert.ToChar( '[' ) ) &&  s0.EndsWith( Convert.ToChar( ']' ) ) ) {
							section = self.getSection( s0.Substring( 1 , s0.Length - 1 - 1 ) .Trim( ) ) ;
						} else if ( section != null) {
							pos = s0.IndexOf( Convert.ToChar( '=' ) ) ;
							if ( pos >= 0) {
								// Spaces around the first '=' are removed, so " key = value " is
								// stored as "key=value". Lines without '=' are kept as trimmed.
								s0 = s0.Substring( 0 , pos ) .TrimEnd( ) + "=" + s0.Substring( pos + 1 , s0.Length - (pos + 1) ) .TrimStart( ) ;
							}
							section.Add( s0) ;
						}
					}
					i = i + 1;
				} while ( i != stop ) ;
			}
		}

		/// <inheritdoc/>
		public void GetStrings(
			TStrings _strings
		) {
			TMemIniFile self = this;
			int i = default( int );
			int j = default( int );

			int stop = this.FSections.Count - 1;
			i = 0;
			if ( i <= stop ) {
				stop++;
				do {
					{
						// This appends to _strings instead of replacing it. Each section is
						// written as its header, then its lines, then one blank line.
						_strings.Add( "[" + this.FSections[i] + "]" ) ;
						int stops = (this.FSections.get_Objects(i ) as TStrings).Count - 1;
						j = 0;
						if ( j <= stops ) {
							stops++;
							do {
								_strings.Add(((this.FSections.get_Objects(i ) as TStrings)[j]));
								j = j + 1;
							} while ( j != stops );
						}
						_strings.Add( "") ;
					}
					i = i + 1;
				} while ( i != stop );
			}
		}

		/// <inheritdoc/>
		public override void UpdateFile(
		) {
			TMemIniFile self = this;
			TStringList ini = default( TStringList );
			{
				// Nothing reaches disk until this runs, because WriteString, DeleteKey and
				// EraseSection change only memory. An empty FileName skips writing.
				if ( !(self.FileName == "" ) ) {
					ini = new TStringList();
					self.GetStrings(ini);
					ini.SaveToFile(self.FileName);
				}
			}
		}

		/// <inheritdoc/>
		public override void DeleteKey(
			String _section ,
			String _ident
		) {
			int i = default( int );
			int j = default( int );

			i = this.FSections.IndexOf( _section ) ;
			if ( i >= 0) {
				j = (this.FSections.get_Objects(i ) as TStrings).IndexOfName( _ident  ) ;
				if ( j >= 0) {
					(this.FSections.get_Objects(i ) as TStrings).Delete(j );
				}

				// The section is dropped once it has no lines left, and this is checked even when
				// _ident was not found.
				if ( (this.FSections.get_Objects(i ) as TStrings).Count == 0) {
					this.FSections.Delete(i );
				}
			}
		}

		/// <inheritdoc/>
		public override void EraseSection(
			String _section
		) {
			int i = default( int );

			i = this.FSections.IndexOf( _section ) ;
			if ( i >= 0) {
				this.FSections.Delete(i );
			}
		}

		/// <inheritdoc/>
		public override void ReadSection(
			String _section ,
			TStrings _strings
		) {
			int i = default( int );
			int j = default( int );
			TStrings section = default( TStrings );

			_strings.Clear() ;
			i = this.FSections.IndexOf( _section ) ;
			if ( i >= 0) {
				section = this.FSections.get_Objects(i ) as TStrings;
				int stop = section.Count - 1;
				j = 0;
				if ( j <= stop ) {
					stop++;
					do {
						{
							// Each line contributes its name, so a line without '=' adds an empty
							// string.
							_strings.Add(section.get_Names(j));
						}
						j = j + 1;
					} while ( j != stop ) ;
				}
			}
		}

		/// <inheritdoc/>
		public override void ReadSections(
			TStrings _strings
		) {
			TMemIniFile self = this;
			{
				// Assign clears _strings and fills it with the section names. Each name carries
				// the live section list as its object, so edits through those objects change this
				// file's contents.
				_strings.Assign(self.FSections);
			}
		}

		/// <inheritdoc/>
		public override void ReadSectionValues(
			String _section ,
			TStrings _strings
		) {
			int i = default( int );

			_strings.Clear() ;
			i = this.FSections.IndexOf( _section ) ;
			if ( i >= 0) {
				// This copies the raw name=value lines, so editing _strings afterwards does not
				// touch the section.
				_strings.Assign(this.FSections.get_Objects(i ) as TStrings);
			}
		}

		/// <inheritdoc/>
		public override String ReadString(
			String _section ,
			String _ident ,
			String _default
		) {
			int i = default( int );
			TStrings section = default( TStrings );
			String Result = default( String );

			Result = _default ;
			i = this.FSections.IndexOf( _section ) ;
			if ( i >= 0) {
				section = this.FSections.get_Objects(i ) as TStrings;
				// A missing section or name returns _default. The value is the text after the
				// first '=', so a stored "Key=1=2" reads as "1=2".
				i = section.IndexOfName( _ident  ) ;
				if ( i >= 0) {
					if ( string.IsNullOrEmpty( section [i] ) ) {
						Result = "" ;
					} else {
						Result = section [i] .Substring(section [i] .IndexOf( Convert.ToChar( '=' ) ) + 1 );
					}
				}
			}
			return Result;
		}

		/// <inheritdoc/>
		public override void WriteString(
			String _section ,
			String _ident ,
			String _value
		) {
			TMemIniFile self = this;
			int i = default( int );
			String s = default( String );
			TStrings section = default( TStrings );

			s = _ident + "=" + _value;
			// getSection creates the section when it is missing, so writing to a new section
			// appends it to FSections.
			section = this.getSection( _section  ) ;
			i = section.IndexOfName( _ident  ) ;
			// An existing name, matched case-insensitively, has its whole line replaced and so
			// takes the new spelling; otherwise the pair is appended.
			if ( i >= 0) {
				section [i] = s;
			} else {
				section.Add( s) ;
			}
		}
	}

	/// <inheritdoc/>
	public class TIniFile : TMemIniFile {

		/// <inheritdoc/>
		public TIniFile(
			String _fileName
		) : base( _fileName ) {
		}
	}

}
