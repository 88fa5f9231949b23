/*
 * Reads a VPF database from disk and turns its feature rows into rows that carry geometry.
 * VpfDatabase reads the "lat" table, or opens its own path as one library, and creates VpfLibrary
 * objects. Each library reads its "cat" table into coverages and loads a tile id to tile name map
 * from a coverage named "tileref". VpfFeatureClass collects joined tables from "fcs" and picks a
 * geometry builder from the second table's name. OpenReader returns a VpfFeatureReader that scans
 * for rows whose name value matches, merges each match with its joined rows, and passes the merged
 * row to a builder that loads coordinates from an "end", "cnd", "txt" or "edg" table.
 */
#pragma warning disable 1591

#define PACKAGE
#define NETWORK
#define VPF
#define OLDGIS
#define OXYGENE
using System;
using System.Linq;
using System.ComponentModel;
using LorlaRel.NDK;
using LorlaRel.RTL;
namespace Internal
{
	/// <summary>
	/// Streams matching rows one at a time. Fetch scans the first table of featureClass.zuL3(),
	/// CollectRows merges a matching row with its joined rows into currentRow and builds its
	/// geometry, and GetRow returns currentRow and arms the next Fetch. Calls must alternate
	/// between Fetch and GetRow: a second Fetch without a GetRow in between reads nothing and
	/// repeats the last answer.
	/// </summary>
	internal class VpfFeatureReader : LorlaRel.NDK.DRAROVEL_Object
	{
		/// <summary>
		/// Starts true and is reset to false at the top of every ReadNext, so it stays true only
		/// after a row whose name value matched.
		/// </summary>
		private bool isMatched;
		/// <summary>
		/// Set by the constructor and by GetRow; while it is false, Fetch returns the last result
		/// without reading.
		/// </summary>
		private bool needsRead;
		/// <summary>
		/// Owned by the reader: created in the constructor, refilled by each CollectRows and freed
		/// in doDestroy, so every GetRow returns this same object.
		/// </summary>
		private DJj currentRow;
		/// <summary>
		/// Lives only for the span of one ReadNext; that method's finally block frees it and stores
		/// the freed reference back.
		/// </summary>
		private DJj scanRow;
		private yJs featureClass;
		/// <summary>
		/// Calls qu95 on currentRow, then feeds it the scanned row followed by each related row in
		/// the order FindRelatedRows found them. BuildGeometry runs only after that, so the builder
		/// sees every joined row already added. The related list is freed in finally, even if the
		/// builder throws.
		/// </summary>
		internal void CollectRows(YJD table, DJj row)
		{
			VpfFeatureReader self = this;
			LorlaRel.RTL.TObjectList<object> related = self.FindRelatedRows(table, row);
			try{
				self.currentRow.qu95();
				self.currentRow.zu9l(row);
				{
					int last, idx;
					// Counted-loop idiom used throughout: last becomes Count, the do-while walks
					// idx from 0 to Count-1, and the guard skips the body when the list is empty.
					last = related.Count - 1;
					idx = 0;
					if (idx<=last)
					{
						++last;
						do{
							self.currentRow.zu9l(related[idx] as DJj);
							idx++;
						}
						while ( !(idx == last) );
					}
				}
				// The builder receives currentRow, the merged row, and not the scanned row.
				self.featureClass.zuL3().GeometryBuilder().BuildGeometry(self.featureClass, self.currentRow);
			}finally {
				Object temp = related;
				LorlaRel.RTL.__Global.FreeObject( ref temp );
				related = (LorlaRel.RTL.TObjectList<object>)(temp);
			}//try-finally
		}
	
		/// <summary>
		/// For each join of featureClass.zuL3(), finds the tables that hold its two key fields and
		/// reads the row's integer value of the KutA field. It then looks up the row of the target
		/// table whose cutn field has that value. A join adds nothing when either table or field is
		/// missing, when the row lacks the KutA column, when the target is the scanned table
		/// itself, or when the lookup returns null. The caller frees the returned list.
		/// </summary>
		internal LorlaRel.RTL.TObjectList<object> FindRelatedRows(YJD table, DJj row)
		{
			VpfFeatureReader self = this;
			LorlaRel.RTL.TObjectList<object> ret = new LorlaRel.RTL.TObjectList<object>();
			vJi join;
			YJD sourceTable, targetTable;
			int key;
			FJo field;
			DJj related;
			{
				int last, idx;
				last = (self.featureClass.zuL3().Joins()).Count - 1;
				idx = 0;
				if (idx<=last)
				{
					++last;
					do{
						join = self.featureClass.zuL3().Joins()[idx] as vJi;
						sourceTable = self.FindTableByField(join.KutA);
						targetTable = self.FindTableByField(join.cutn);
						if ((sourceTable!=null && targetTable!=null && join.KutA!=null && join.cutn!=null))
						{
							field = row.tu9a(join.KutA.Name);
							if (field!=null)
							{
								key = field.wu9p();
								// Without this check, a join whose cutn field lives in the scanned
								// table would look up another row of that same table.
								if (targetTable!=table)
								{
									related = targetTable.Gu6I(join.cutn.Name, key);
									if (related!=null)
									{
										ret.Add(related);
									}
								}
							}
						}
						idx++;
					}
					while ( !(idx == last) );
				}
			}
			LorlaRel.RTL.TObjectList<object> result = ret;
			return result;
		}
	
		/// <summary>
		/// Returns the first table in Tables() order whose Fu6i lookup of the field's name is
		/// non-null, or null when no table has it. Example: with Tables() = [A, B] and both holding
		/// the field, A is returned because the loop breaks at the first hit.
		/// </summary>
		internal YJD FindTableByField(NJO field)
		{
			VpfFeatureReader self = this;
			YJD table;
			YJD ret = null;
			{
				int last, idx;
				last = (self.featureClass.zuL3().Tables()).Count - 1;
				idx = 0;
				if (idx<=last)
				{
					++last;
					do{
						table = self.featureClass.zuL3().Tables()[idx] as YJD;
						if (table!=null && table.Fu6i(field.Name)!=null)
						{
							ret = table;
							break;
						}
						idx++;
					}
					while ( !(idx == last) );
				}
			}
			YJD result = ret;
			return result;
		}
	
		/// <summary>
		/// Makes the same qu95 call that CollectRows makes before refilling currentRow, then frees
		/// it; featureClass is not freed here.
		/// </summary>
		protected internal override void doDestroy() {
			VpfFeatureReader self = this;
			self.currentRow.qu95();
			Object temp = self.currentRow;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.currentRow = (DJj)(temp);
			base.doDestroy();
		}

		/// <summary>
		/// needsRead starts true, so the first Fetch scans; scanRow stays null until ReadNext sets
		/// it.
		/// </summary>
		public  VpfFeatureReader(yJs featureClass)
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
			VpfFeatureReader self = this;
			self.featureClass = featureClass;
			self.isMatched = true;
			self.needsRead = true;
			self.currentRow = new DJj();
			self.scanRow = null;
		}
	
		/// <summary>
		/// Repeats ReadNext until it returns false, which happens on a match or when no further row
		/// is read; isMatched then tells which. Example: if the second row scanned matches,
		/// ReadNext returns true for the first row and false for the second, and Fetch returns true
		/// with currentRow built from the second.
		/// </summary>
		public  bool Fetch()
		{
			VpfFeatureReader self = this;
			bool result;
			if (self.needsRead)
			{
				do{
				}
				while (self.ReadNext()   );
				self.needsRead = false;
			}
			result = self.isMatched;
			return result;
		}
	
		/// <summary>
		/// A true result means keep scanning because this row did not match; false means stop,
		/// either on a match or when there is no row. The row comes from Gu6b only when
		/// table.Bu6m() is true; otherwise scanRow stays null.
		/// </summary>
		public  bool ReadNext() {
			VpfFeatureReader self = this;
			YJD table;
			int idx;
			FJo nameField;
			bool result = true;
			table = self.featureClass.zuL3().Tables()[0] as YJD;
			self.isMatched = false;
			self.scanRow = null;
			if (table.Bu6m())
			{
				self.scanRow = table.Gu6b();
			}
			try {
				// The test is also true for null, so a missing row ends the scan with isMatched
				// false.
				if (self.scanRow is not DJj)
				{
					self.isMatched = false;
					result = false;
					return result;
				}
				// When YuLc() returns an empty value, every row returns true here, so Fetch runs
				// through the whole table and reports no match.
				if (LorlaRel.RTL.__Global.IsStringEmpty(self.featureClass.YuLc()))
				{
					return result;
				}
				// The first candidate column name present on the row wins; if none is present
				// nameField stays null and the row is skipped as a non-match.
				for (idx = 0, nameField = null; (nameField == null && idx < (LorlaRel.NDK.__Global.NfM).Length); idx++)
				{
					nameField = self.scanRow.tu9a(LorlaRel.NDK.__Global.NfM[idx]);
				}
				if (nameField == null)
				{
					return result;
				}
				// Exact, case-sensitive comparison, with only the row's value trimmed. Example: a
				// row value "ABC  " matches "ABC" but not "abc".
				if (self.featureClass.YuLc() == LorlaRel.RTL.__Global.Trim(nameField.Fu9H()))
				{
					// The result is set to false after the merge so that Fetch's loop stops on
					// this row.
					self.CollectRows(table, self.scanRow);
					self.isMatched = true;
					result = false;
				}
				return result;
			}finally {
				Object temp = self.scanRow;
				LorlaRel.RTL.__Global.FreeObject( ref temp );
				self.scanRow = (DJj)(temp);
			}//try-finally
		}
	
		/// <summary>
		/// Calls zu6j on the first table only and leaves needsRead as it is, so Rewind alone does
		/// not make a pending Fetch read again.
		/// </summary>
		public  void Rewind() {
			VpfFeatureReader self = this;
			YJD table = self.featureClass.zuL3().Tables()[0] as YJD;
			table.zu6j();
		}
	
		/// <summary>
		/// Returns the reader's own currentRow, whose contents the next matching Fetch replaces.
		/// Setting needsRead here is what lets the next Fetch advance.
		/// </summary>
		public  DJj GetRow()
		{
			VpfFeatureReader self = this;
			self.needsRead = true;
			DJj result;
			result = self.currentRow;
			return result;
		}
	}

	/// <summary>
	/// One library: its bounding box, its directory, the coverages from its "cat" table and the
	/// tile name map. Both constructors set every field and then call LoadCoverages last, because
	/// that method reads libraryExists and adds to coverages and tileNames.
	/// </summary>
	internal class VpfLibrary : LorlaRel.NDK.DRAROVEL_Object
	{
		/// <summary>
		/// Where a bound is absent from the row or header, it defaults to -180, -90, 180 and 90.
		/// </summary>
		private double xMin;
		private double yMin;
		private double xMax;
		private double yMax;
		private string libraryPath;
		private string libraryName;
		private LorlaRel.RTL.TObjectList<object> coverages;
		private LorlaRel.RTL.TStringList tileNames;
		/// <summary>
		/// Set once by each constructor from DirectoryExists; LoadCoverages and
		/// VpfDatabase.GetDescription read it through Exists.
		/// </summary>
		private bool libraryExists;
        
		/// <summary>
		/// Does nothing when the directory is missing or when the last path segment is "rference".
		/// Otherwise each row of the "cat" table becomes a pJJ built from this library, the row and
		/// the library directory with its separator. The catalog rows and table are freed
		/// afterwards, while the coverages stay in coverages until doDestroy.
		/// </summary>
		internal void LoadCoverages()
		{
			VpfLibrary self = this;
			pJJ coverage;
			DJj row;
			string catalogPath;
			YJD catalog;
			LorlaRel.RTL.TObjectList<object> rows;
			int i, j;
			if (!self.Exists())
			{
				return;
			}
			if (LorlaRel.RTL.__Global.ExtractFileName(self.libraryPath) != "rference")
			{
				catalogPath = LorlaRel.NDK.__Global.GetPathDirSep(self.libraryPath) + "cat";
				catalog = new YJD(catalogPath);
				try {
					rows = catalog.Wu61();
					try {
						for (i = 0, j = rows.Count - 1; i <= j; ++i)
						{
							row = rows[i] as DJj;
							coverage = new pJJ(self, row, LorlaRel.NDK.__Global.GetPathDirSep(self.libraryPath));
							self.coverages.Add(coverage);
							// CompareText makes the match case-insensitive, so a coverage named
							// "TILEREF" also loads tile references, right after it is added.
							if (LorlaRel.RTL.__Global.CompareText(coverage.Name, "tileref") == 0)
								self.LoadTileReferences(coverage);
						} // for i
					}finally {
						Object temp = rows;
						LorlaRel.RTL.__Global.FreeObject( ref temp );
						rows = (LorlaRel.RTL.TObjectList<object>)(temp);
					}//try-finally
				}finally {
					Object temp = catalog;
					LorlaRel.RTL.__Global.FreeObject( ref temp );
					catalog = (YJD)(temp);
				}//try-finally
			}
		}
	
		/// <summary>
		/// Reads the first table of the coverage's first feature class and stores each row's "id"
		/// value against its "tile_name" value. The geometry builders look these names up through
		/// TileName when their table is not in the feature class directory.
		/// </summary>
		internal void LoadTileReferences(pJJ tileCoverage)
		{
			VpfLibrary self = this;
			yJs featureClass = tileCoverage[0];
			YJD tile = featureClass.zuL3().Tables()[0] as YJD;
			LorlaRel.RTL.TObjectList<object> rows = tile.Wu61();
			try {
				int i;
				DJj row;
				string id, tileName;
				for (i = 0; i < rows.Count; i++)
				{
					row = rows[i] as DJj;
					id = row.tu9a("id").Fu9H();
					tileName = row.tu9a("tile_name").Fu9H();
					self.tileNames.set_Values(id, tileName);
				}
			}finally {
				Object temp = rows;
				LorlaRel.RTL.__Global.FreeObject( ref temp );
				rows = (LorlaRel.RTL.TObjectList<object>)(temp);
			}//try-finally
		}
	
		/// <summary>
		/// Searches the coverages in order and, within each coverage, indices 0 to Lu6G()-1. It
		/// returns the first feature class whose zuLf() equals the name exactly, or null. The found
		/// flag carries the inner break out of the coverage loop.
		/// </summary>
		internal yJs FindFeatureClass(string featureClassName)
		{
			VpfLibrary self = this;
			int last, i;
			yJs featureClass;
			pJJ coverage;
			bool found;
			yJs ret = null;
			found = false;
			{
				int lastCoverage, idx;
				lastCoverage = self.coverages.Count - 1;
				idx = 0;
				if (idx<=lastCoverage)
				{
					++lastCoverage;
					do{
						coverage = self.coverages[idx] as pJJ;
						last = coverage.Lu6G() - 1;
						for (i = 0; i <= last; ++i)
						{
							featureClass = coverage[i];
							if (featureClass.zuLf() == featureClassName)
							{
								ret = featureClass;
								found = true;
								break;
							}
						} // for i
						if (found == true)
						{
							break;
						}
						idx++;
					}
					while ( !(idx == lastCoverage) );
				}
			}
			yJs result = ret;
			return result;
		}
	
		protected internal int GetCoverageCount()
		{
			VpfLibrary self = this;
			int result;
			result = self.coverages.Count;
			return result;
		}
	
		/// <summary>
		/// Any out-of-range index, including every index on an empty list, gives null instead of an
		/// exception.
		/// </summary>
		protected internal pJJ GetCoverage(int index) {
			VpfLibrary self = this;
			pJJ result;
			if (index < 0 || index >= self.coverages.Count)
			{
				result = null;
			}
			else
			{
				result = self.coverages[index] as pJJ;
			}
			return result;
		}
	
		protected internal string GetTileName(string id)
		{
			VpfLibrary self = this;
			string result;
			result = self.tileNames.get_Values(id);
			return result;
		}
	
		protected internal override void doDestroy() {
			VpfLibrary self = this;
			Object temp = self.coverages;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.coverages = (LorlaRel.RTL.TObjectList<object>)(temp);
			temp = self.tileNames;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.tileNames = (LorlaRel.RTL.TStringList)(temp);
			base.doDestroy();
		}

		/// <summary>
		/// Built from one "lat" row. VpfDatabase passes databasePath as GetPathDirSep(path), so
		/// libraryPath is a plain concatenation with library_name. Unlike the other constructor,
		/// this one reads the bound columns without checking that they exist.
		/// </summary>
		public  VpfLibrary(DJj row, string databasePath)
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
			VpfLibrary self = this;
			self.xMin = row.tu9a("xmin").Vu92();
			self.yMin = row.tu9a("ymin").Vu92();
			self.xMax = row.tu9a("xmax").Vu92();
			self.yMax = row.tu9a("ymax").Vu92();
			self.libraryName = row.tu9a("library_name").Fu9H();
			self.libraryPath = databasePath  + self.libraryName;
			self.libraryExists = LorlaRel.RTL.__Global.DirectoryExists(self.libraryPath);
			self.coverages = new LorlaRel.RTL.TObjectList<object>();
			self.tileNames = new LorlaRel.RTL.TStringList();
			self.LoadCoverages();
		}
	
		/// <summary>
		/// Opens a path as a single library. When its "lht" header exists, the first row after zu6j
		/// supplies library_name and each bound, and any missing bound column falls back to its
		/// world default; for example, a header without ymax gives yMax 90. Without the header, all
		/// four defaults apply.
		/// </summary>
		public  VpfLibrary(string path)
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
			VpfLibrary self = this;
			string  fn = LorlaRel.NDK.__Global.GetPathDirSep(path) + "lht";
			YJD  header;
			DJj row;
			if (LorlaRel.NDK.__Global.SafeFileExists(fn))
			{
				header = new YJD(fn);
				try {
					header.zu6j();
					row = header.Gu6b();
					try {
						if (row.Ku9T("xmin") == true)
						{
							self.xMin = row.tu9a("xmin").Vu92();
						}
						else
						{
							self.xMin = -180.0;
						}
						if (row.Ku9T("ymin") == true)
						{
							self.yMin = row.tu9a("ymin").Vu92();
						}
						else
						{
							self.yMin = -90.0;
						}
						if (row.Ku9T("xmax") == true)
						{
							self.xMax = row.tu9a("xmax").Vu92();
						}
						else
						{
							self.xMax = 180.0;
						}
						if (row.Ku9T("ymax") == true)
						{
							self.yMax = row.tu9a("ymax").Vu92();
						}
						else
						{
							self.yMax = 90.0;
						}
						self.libraryName = row.tu9a("library_name").Fu9H();
					}finally {
						Object temp = row;
						LorlaRel.RTL.__Global.FreeObject( ref temp );
						row = (DJj)(temp);
					}//try-finally
				}finally {
					Object temp = header;
					LorlaRel.RTL.__Global.FreeObject( ref temp );
					header = (YJD)(temp);
				}//try-finally
			}
			else
			{
				self.xMin = -180.0;
				self.yMin = -90.0;
				self.xMax = 180.0;
				self.yMax = 90.0;
				self.libraryName = LorlaRel.RTL.__Global.ExtractFilePath(self.libraryPath);
			}
			self.libraryPath = path;
			self.libraryExists = LorlaRel.RTL.__Global.DirectoryExists(self.libraryPath);
			self.coverages = new LorlaRel.RTL.TObjectList<object>();
			self.tileNames = new LorlaRel.RTL.TStringList();
			self.LoadCoverages();
		}
	
		/// <summary>
		/// One header line with the name, the four bounds and the coverage count, followed by one
		/// line per coverage from its Au65().
		/// </summary>
		public  string GetDescription() {
			VpfLibrary self = this;
			string ret;
			int k, j;
			ret = LorlaRel.RTL.__Global.Format(" Library %s (%f,%f,%f,%f) with %d coverages:\r\n", new object[]{self.libraryName, self.xMin, self.yMin, self.xMax, self.yMax, self.coverages.Count});
			for (k = 0, j = self.coverages.Count - 1; k <= j; ++k)
				ret = ret + (self.coverages[k] as pJJ).Au65() + "\r\n";
			return ret;
		}
	
		public  VpfFeatureReader OpenReader(string featureClassName)
		{
			VpfLibrary self = this;
			VpfFeatureReader ret;
			yJs featureClass;
			// FindFeatureClass returns null for an unknown name, and no reader is opened then.
			featureClass = self.FindFeatureClass(featureClassName);
			if (featureClass == null)
			{
				return null;
			}
			(featureClass.zuL3().Tables()[0] as YJD).zu6j();
			ret = new VpfFeatureReader(featureClass);
			return ret;
		}
	
		/// <summary>
		/// Offers the file to coverages in order through Vu6l, which may set found, and stops at
		/// the first coverage that sets it. An empty file.Category offers the file to every
		/// coverage; otherwise only to coverages whose Name equals the category exactly.
		/// </summary>
		public  void Register(LorlaRel.NDK.DRAROVEL_FileVPF file)
		{
			VpfLibrary self = this;
			bool found;
			found = false;
			{
				int last, idx;
				last = self.CoverageCount() - 1;
				idx = 0;
				if (idx<=last)
				{
					++last;
					do{
						if (LorlaRel.RTL.__Global.IsStringEmpty(file.Category) == true)
						{
							self[idx].Vu6l(file, ref found);
						}
						else
						{
							if (self[idx].Name == file.Category)
							{
								self[idx].Vu6l(file, ref found);
							}
						}
						if (found)
						{
							break;
						}
						idx++;
					}
					while ( !(idx == last) );
				}
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public int CoverageCount()
		{
			return GetCoverageCount();
		}
		[System.Runtime.CompilerServices.IndexerName("Coverage")]
		public pJJ this[int index]
		{
			get
			{
				return GetCoverage(index);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string TileName(string id)
		{
			return GetTileName(id);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool Exists()
		{
			return libraryExists;
		}

	}

	/// <summary>
	/// Holds the libraries of one database directory and frees them in doDestroy.
	/// </summary>
	internal class VpfDatabase : LorlaRel.NDK.DRAROVEL_Object
	{
		private LorlaRel.RTL.TObjectList<object> libraries;
		protected internal int GetLibraryCount()
		{
			VpfDatabase self = this;
			int result;
			result = self.libraries.Count;
			return result;
		}

		/// <summary>
		/// An out-of-range index gives null.
		/// </summary>
		protected internal VpfLibrary GetLibrary(int index) {
			VpfDatabase self = this;
			VpfLibrary result;
			if (index < 0 || index >= self.libraries.Count)
			{
				result = null;
			}
			else
			{
				result = self.libraries[index] as VpfLibrary;
			}
			return result;
		}
	
		protected internal override void doDestroy() {
			VpfDatabase self = this;
			Object temp = self.libraries;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.libraries = (LorlaRel.RTL.TObjectList<object>)(temp);
			base.doDestroy();
		}

		/// <summary>
		/// With a "lat" table under path, each of its rows becomes a VpfLibrary rooted at path plus
		/// a separator, and the rows and table are freed afterwards. Without that table, path
		/// itself is opened as the single library.
		/// </summary>
		public  VpfDatabase(string path)
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
			VpfDatabase self = this;
			// Created first, so the list exists even when "lat" has no rows.
			self.libraries = new LorlaRel.RTL.TObjectList<object>();
			int i;
			YJD table;
			LorlaRel.RTL.TObjectList<object> rows;
			VpfLibrary library;
			DJj row;
			string sf;
			sf = LorlaRel.NDK.__Global.GetPathDirSep(path) + "lat";
			if (LorlaRel.NDK.__Global.SafeFileExists(sf))
			{
				table = new YJD(sf);
				try {
					rows = table.Wu61();
					try {
						int j;
						for (i = 0, j = rows.Count - 1; i <= j; ++i)
						{
							row = rows[i] as DJj;
							library = new VpfLibrary(row, LorlaRel.NDK.__Global.GetPathDirSep(path));
							self.libraries.Add(library);
						} // for i
					}finally {
						Object temp = rows;
						LorlaRel.RTL.__Global.FreeObject( ref temp );
						rows = (LorlaRel.RTL.TObjectList<object>)(temp);
					}//try-finally
				}finally {
					Object temp = table;
					LorlaRel.RTL.__Global.FreeObject( ref temp );
					table = (YJD)(temp);
				}//try-finally
			}
			else
			{
				library = new VpfLibrary(path);
				self.libraries.Add(library);
			}
		}
	
		/// <summary>
		/// The header counts every library, but only libraries whose directory exists are
		/// described. For example, three libraries with one missing directory give "3 libraries"
		/// followed by two entries.
		/// </summary>
		public  string GetDescription() {
			VpfDatabase self = this;
			string ret;
			int i;
			ret = "VPF database with " + LorlaRel.RTL.__Global.IntToStr(self.LibraryCount()) + " libraries:\n\r";
			for (i=0; i<=self.LibraryCount() - 1; i++)
			{
				if (((self.Library(i)).Exists() == true))
				{
					ret = ret + (self.Library(i)).GetDescription() + "\r\n";
				}
			}
			string result = ret;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public int LibraryCount()
		{
			return GetLibraryCount();
		}
		[System.Runtime.CompilerServices.SpecialName]
		public VpfLibrary Library(int index)
		{
			return GetLibrary(index);
		}

	}

	/// <summary>
	/// One feature class of a coverage: the tables and joins listed for it in "fcs", a shared table
	/// cache, and the geometry builder chosen from the joined table names.
	/// </summary>
	internal class VpfFeatureClass : LorlaRel.NDK.DRAROVEL_Object
	{
		private pJJ coverage;
		private string directoryPath;
		private LorlaRel.RTL.TObjectList<object> tables;
		private LorlaRel.RTL.TObjectList<object> joins;
		private string featureClassName;
		private VpfGeometryBuilder geometryBuilder;
		/// <summary>
		/// AddJoin and the geometry builders get tables from this cache through Du6w, keyed by full
		/// path.
		/// </summary>
		private PJA tableCache;
		/// <summary>
		/// Reads the two table names and key names from an "fcs" row. A table is added only when
		/// its file exists, and the second table is tried only when the first exists. A join is
		/// skipped when an existing join's KutA name equals this row's second key name and its cutn
		/// name equals the first key name.
		/// </summary>
		internal void AddJoin(DJj row)
		{
			VpfFeatureClass self = this;
			string st = row.tu9a("table1").Fu9H();
			string sk = row.tu9a("table1_key").Fu9H();
			string st2 = row.tu9a("table2").Fu9H();
			string sk2 = row.tu9a("table2_key").Fu9H();
			int i;
			YJD firstTable, secondTable;
			string  fn = LorlaRel.NDK.__Global.GetPathDirSep(self.DirectoryPath()) + st;
			if (LorlaRel.NDK.__Global.SafeFileExists(fn))
			{
				firstTable = self.TableCache().Du6w(fn);
				self.AddTable(firstTable);
				NJO firstKey = firstTable.Fu6i(sk);
		
				fn = LorlaRel.NDK.__Global.GetPathDirSep(self.DirectoryPath()) + st2;
				if (LorlaRel.NDK.__Global.SafeFileExists(fn))
				{
					secondTable = self.TableCache().Du6w(fn);
					self.AddTable(secondTable);
					NJO secondKey = secondTable.Fu6i(sk2);
					bool exists = false;
					for (i = 0; i <= self.Joins().Count - 1; ++i)
						if ((self.Joins()[i] as vJi).KutA.Name == secondKey.Name && (self.Joins()[i] as vJi).cutn.Name == firstKey.Name)
						{
							exists = true;
							break;
						}
					if (exists == false)
						self.Joins().Add(new vJi(firstKey, secondKey));
			
				}
				// Runs whenever the first table exists, even if the second does not. The table2
				// name is trimmed and lowercased, so "EDG " becomes "edg".
				self.CreateGeometryBuilder(LorlaRel.RTL.__Global.LowerCase(LorlaRel.RTL.__Global.Trim(st2)));
			}
		}
	
		/// <summary>
		/// IndexOf keeps one entry per table object, so Tables() holds tables in order of first
		/// appearance. The table1 of the first matching "fcs" row whose file exists becomes
		/// Tables()[0], the table that readers scan.
		/// </summary>
		internal void AddTable(YJD table)
		{
			VpfFeatureClass self = this;
			if (self.Tables().IndexOf(table) < 0)
			{
				self.Tables().Add(table);
			}
		}
	
		/// <summary>
		/// Maps "edg", "fac", "cnd", "end" and "txt" to their builders. Any other name leaves
		/// geometryBuilder null, so a later call can still set it; once set, it is never replaced.
		/// </summary>
		internal void CreateGeometryBuilder(string tableName)
		{
			VpfFeatureClass self = this;
			if (self.geometryBuilder != null)
			{
				return;
			}
			if (tableName == "edg")
			{
				self.geometryBuilder = new VpfEdgeGeometry();
			}
			else
				if (tableName == "fac")
				{
					self.geometryBuilder = new rJV();
				}
				else
					if (tableName == "cnd")
					{
						self.geometryBuilder = new VpfConnectedNodeGeometry();
					}
					else
						if (tableName == "end")
						{
							self.geometryBuilder = new VpfEntityNodeGeometry();
						}
						else
							if (tableName == "txt")
							{
								self.geometryBuilder = new VpfTextGeometry();
							}
		}
	
		protected internal override void doDestroy() {
			VpfFeatureClass self = this;
			Object temp = self.tables;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.tables = (LorlaRel.RTL.TObjectList<object>)(temp);
			temp = self.joins;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.joins = (LorlaRel.RTL.TObjectList<object>)(temp);
			temp = self.geometryBuilder;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.geometryBuilder = (VpfGeometryBuilder)(temp);
			temp = self.tableCache;
			LorlaRel.RTL.__Global.FreeObject( ref temp );
			self.tableCache = (PJA)(temp);
			base.doDestroy();
		}

		/// <summary>
		/// The lists and the cache are created before "fcs" is read, because AddJoin fills them.
		/// Rows are matched on a trimmed feature_class equal to the name exactly. Without an "fcs"
		/// file, the class has no tables and no builder.
		/// </summary>
		public  VpfFeatureClass(pJJ coverage, string featureClassName, string directoryPath)
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
			VpfFeatureClass self = this;
			self.coverage = coverage;
			self.directoryPath = directoryPath;
			self.featureClassName = featureClassName;
			// tables takes a false argument, unlike joins; its tables come from tableCache, which
			// doDestroy frees separately.
			self.tables = new LorlaRel.RTL.TObjectList<object>(false);
			self.joins = new LorlaRel.RTL.TObjectList<object>();
			self.tableCache = new PJA();
			string sf = LorlaRel.NDK.__Global.GetPathDirSep(self.DirectoryPath()) + "fcs";
			if (LorlaRel.RTL.__Global.FileExists(sf))
			{
				YJD schema = new YJD(sf);
				try {
					LorlaRel.RTL.TObjectList<object> rows = schema.Wu61();
					try {
						int i;
						DJj row;
						string s;
						for (i=0; i<=rows.Count - 1; i++)
						{
							row = rows[i] as DJj;
							s = LorlaRel.RTL.__Global.Trim(row.tu9a("feature_class").Fu9H());
							if (self.FeatureClassName() == s)
							{
								self.AddJoin(row);
							}
						}
					}finally {
						Object temp = rows;
						LorlaRel.RTL.__Global.FreeObject( ref temp );
						rows = (LorlaRel.RTL.TObjectList<object>)(temp);
					}//try-finally
				}finally {
					Object temp = schema;
					LorlaRel.RTL.__Global.FreeObject( ref temp );
					schema = (YJD)(temp);
				}//try-finally
			}
		}
	
		public  string GetName() {
			VpfFeatureClass self = this;
			string ret;
			ret = self.FeatureClassName();
			return ret;
		}

		public pJJ Coverage {
			get {
				return coverage;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string DirectoryPath()
		{
			return directoryPath;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public LorlaRel.RTL.TObjectList<object> Tables()
		{
			return tables;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public LorlaRel.RTL.TObjectList<object> Joins()
		{
			return joins;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public string FeatureClassName()
		{
			return featureClassName;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public VpfGeometryBuilder GeometryBuilder()
		{
			return geometryBuilder;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public PJA TableCache()
		{
			return tableCache;
		}

	}

	/// <summary>
	/// The base behaviour only passes Unknown to row.Bu9q; the subclasses override it to load
	/// coordinates.
	/// </summary>
	internal class VpfGeometryBuilder
	{
		public virtual void BuildGeometry(yJs featureClass, DJj row) {
			row.Bu9q(LorlaRel.NDK.DRAROVEL_ShapeType.Unknown);
		}
	
		public  VpfGeometryBuilder()
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
		}
	}

	internal class VpfEntityNodeGeometry : VpfGeometryBuilder
	{
		/// <summary>
		/// Reads the row's end_id and finds the "end" table in the feature class directory, or else
		/// in the subdirectory named by the trimmed tile name for the row's tile_id. Example:
		/// directory D and tile name " x1 " give D, a separator, x1, a separator, then "end". It
		/// fetches the record with that id, passes its "coordinate" value to row.Ou9S, frees the
		/// record and passes Point to Bu9q.
		/// </summary>
		public override void BuildGeometry(yJs featureClass, DJj row) {
			DJj record;
			LorlaRel.NDK.DRAROVEL_Point3DList points;
			string dir, tablePath, tileId;
			int id;
			id = row.tu9a("end_id").wu9p();
			dir = featureClass.zuL3().DirectoryPath();
			tablePath = dir;
			// The untiled path is checked first, so an untiled coverage never consults TileName.
			if (!LorlaRel.RTL.__Global.FileExists(LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "end"))
			{
				tileId = row.tu9a("tile_id").Fu9H();
				tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + LorlaRel.RTL.__Global.Trim(featureClass.zuL3().Coverage.TuLJ().TileName(tileId));
			}
			tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "end";
			YJD table = featureClass.zuL3().TableCache().Du6w(tablePath);
			record = table.Gu6I("id", id);
			try {
				points = record.tu9a("coordinate").du9n();
				row.Ou9S(points);
			}finally {
				Object temp = record;
				LorlaRel.RTL.__Global.FreeObject( ref temp );
				record = (DJj)(temp);
			}//try-finally
			row.Bu9q(LorlaRel.NDK.DRAROVEL_ShapeType.Point);
		}
	
		public  VpfEntityNodeGeometry()
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
		}
	}

	internal class VpfConnectedNodeGeometry : VpfGeometryBuilder
	{
		/// <summary>
		/// Same lookup as the entity node builder, but through cnd_id and the "cnd" table, reading
		/// "coordinate" and passing Point.
		/// </summary>
		public override void BuildGeometry(yJs featureClass, DJj row) {
			DJj record;
			LorlaRel.NDK.DRAROVEL_Point3DList points;
			string dir, tablePath, tileId;
			int id;
			id = row.tu9a("cnd_id").wu9p();
			dir = featureClass.zuL3().DirectoryPath();
			tablePath = dir;
			if (!LorlaRel.RTL.__Global.FileExists(LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "cnd"))
			{
				tileId = row.tu9a("tile_id").Fu9H();
				tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + LorlaRel.RTL.__Global.Trim(featureClass.zuL3().Coverage.TuLJ().TileName(tileId));
			}
			tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "cnd";
			YJD table = featureClass.zuL3().TableCache().Du6w(tablePath);
			record = table.Gu6I("id", id);
			try {
				points = record.tu9a("coordinate").du9n();
				row.Ou9S(points);
			}finally {
				Object temp = record;
				LorlaRel.RTL.__Global.FreeObject( ref temp );
				record = (DJj)(temp);
			}//try-finally
			row.Bu9q(LorlaRel.NDK.DRAROVEL_ShapeType.Point);
		}
	
		public  VpfConnectedNodeGeometry()
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
		}
	}

	internal class VpfTextGeometry : VpfGeometryBuilder
	{
		/// <summary>
		/// Same lookup through txt_id and the "txt" table, but it reads the "shape_line" column;
		/// the shape type passed is still Point.
		/// </summary>
		public override void BuildGeometry(yJs featureClass, DJj row) {
			DJj record;
			LorlaRel.NDK.DRAROVEL_Point3DList points;
			string dir, tablePath, tileId;
			int id;
			id = row.tu9a("txt_id").wu9p();
			dir = featureClass.zuL3().DirectoryPath();
			tablePath = dir;
			if (!LorlaRel.RTL.__Global.FileExists(LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "txt"))
			{
				tileId = row.tu9a("tile_id").Fu9H();
				tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + LorlaRel.RTL.__Global.Trim(featureClass.zuL3().Coverage.TuLJ().TileName(tileId));
			}
			tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "txt";
			YJD table = featureClass.zuL3().TableCache().Du6w(tablePath);
			record = table.Gu6I("id", id);
			try {
				points = record.tu9a("shape_line").du9n();
				row.Ou9S(points);
			}finally {
				Object temp = record;
				LorlaRel.RTL.__Global.FreeObject( ref temp );
				record = (DJj)(temp);
			}//try-finally
			row.Bu9q(LorlaRel.NDK.DRAROVEL_ShapeType.Point);
		}
	
		public  VpfTextGeometry()
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
		}
	}

	internal class VpfEdgeGeometry : VpfGeometryBuilder
	{
		/// <summary>
		/// Same lookup through edg_id and the "edg" table, reading the plural "coordinates" column
		/// and passing Arc instead of Point.
		/// </summary>
		public override void BuildGeometry(yJs featureClass, DJj row) {
			DJj record;
			LorlaRel.NDK.DRAROVEL_Point3DList points;
			string dir, tablePath, tileId;
			int id;
			id = row.tu9a("edg_id").wu9p();
			dir = featureClass.zuL3().DirectoryPath();
			tablePath = dir;
			if (!LorlaRel.RTL.__Global.FileExists(LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "edg"))
			{
				tileId = row.tu9a("tile_id").Fu9H();
				tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + LorlaRel.RTL.__Global.Trim(featureClass.zuL3().Coverage.TuLJ().TileName(tileId));
			}
			tablePath = LorlaRel.NDK.__Global.GetPathDirSep(tablePath) + "edg";
			YJD table = featureClass.zuL3().TableCache().Du6w(tablePath);
			record = table.Gu6I("id", id);
			try {
				points = record.tu9a("coordinates").du9n();
				row.Ou9S(points);
			}finally {
				Object temp = record;
				LorlaRel.RTL.__Global.FreeObject( ref temp );
				record = (DJj)(temp);
			}//try-finally
			row.Bu9q(LorlaRel.NDK.DRAROVEL_ShapeType.Arc);
		}
	
		public  VpfEdgeGeometry()
		{
			dz.M7xdy9o0nyDgeRAAAy();
			gSk.t6mT();
		}
	}

}
#pragma warning restore 1591
