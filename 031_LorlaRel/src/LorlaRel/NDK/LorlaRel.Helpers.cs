/*
 * Reads hardware identifiers from the local machine through three CIM queries and joins them into
 * one semicolon-separated string. It also declares a message-box helper with reflection lookups,
 * and many plain structs that group related values under one name. The three queries share one
 * session, namespace and dialect, and each adds at most one entry to the caller's HardwareInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Management.Infrastructure;
using LorlaRel.RTL;


namespace LorlaRel.NDK
{

  public static partial class __Global
  {
	/// <summary>
	/// Result holder passed by ref, so whatever was appended before an exception stays with the
	/// caller.
	/// </summary>
	internal struct HardwareInfo
	{
		/// <summary>
		/// Should start as "" rather than null: null differs from "", so the first value would get
		/// a leading ";" (null + ";" + "A" gives ";A").
		/// </summary>
		public string Ids;
	}
	
	/// <summary>
	/// Each of the three queries adds only its first non-empty trimmed property value, so values
	/// "A", "B", "C" give "A;B;C". A query with no instances or only blank values adds nothing.
	/// </summary>
	internal static void QueryHardwareIds(ref HardwareInfo info)
	{
		// Any failure abandons the remaining queries silently, keeping the entries appended so
		// far.
		try
		{
			string value;
			
			// Namespace and dialect are reused by all three queries below.
			var namespaceName = pLK("z5KrpiWquH4hyWfIF6LDdutKfnLNdYsII1oV7C9CQZ7eWTDJnk87hg==");
			var queryDialect = pLK("vXJkVOQ/AAVBA5FEk+2HFuy2S6HRum9vcq/Vjd3bFVciwN0EamkMHrf58qsTvq2+");
			using (var session = CimSession.Create(null))
			{
				var instances = session.QueryInstances(namespaceName, queryDialect, pLK("NBGNdWaSO9P9976SSoRIm8CgH8h5eM77Cb30pO3afRVWApqUfkrCDTGEkf4nLvTU1ZRqivfmD/M="));
				if (instances != null)
				{
					foreach(var instance in instances)
					{
						// If the property is absent or its Value is null, this line throws, and
						// the catch skips the later queries too.
						value = instance.CimInstanceProperties[pLK("F0ZfQL3PIQbayJ1YXMRgFNSjIPrZxEGE+KlVNTmbTzqb621PVg2+yA==")].Value.ToString().Trim();
						if (value != "")
						{
							// The separator goes only between entries, which depends on Ids
							// starting empty.
							if (info.Ids != "")
								info.Ids += ";";
							
							info.Ids += value;
							// Stops after the first usable instance, so multi-instance results
							// contribute one value.
							break;
						}
					}
				}
				instances = session.QueryInstances(namespaceName, queryDialect, pLK("U112VVYhn+26VHhCKuBsK2KaKHZLNEFMSlEB7q5mREO33w2WRFO6bD04I5/t4syz"));
				if (instances != null)
				{
					foreach(var instance in instances)
					{
						// Uses the same property key as the third query, differing only in the
						// query text.
						value = instance.CimInstanceProperties[pLK("RVAbLiixUnHJy+7ciKTG6dviBfO7gLG3XnETL6K6eLCzhQjrt4JKMg==")].Value.ToString().Trim();
						if (value != "")
						{
							if (info.Ids != "")
								info.Ids += ";";
							
							info.Ids += value;
							break;
						}
					}
				}
				instances = session.QueryInstances(namespaceName, queryDialect, pLK("9X6OA/PFz55qARnC3slHiociIcvdEnVIEOzEkN4Kwc6undoxSbfrYCFsNj8T9eqa"));
				if (instances != null)
				{
					foreach(var instance in instances)
					{
						value = instance.CimInstanceProperties[pLK("RVAbLiixUnHJy+7ciKTG6dviBfO7gLG3XnETL6K6eLCzhQjrt4JKMg==")].Value.ToString().Trim();
						if (value != "")
						{
							if (info.Ids != "")
								info.Ids += ";";
							
							info.Ids += value;
							break;
						}
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}
	/// <summary>
	/// Holds a message text and shows it in a modal box; the constructor runs two external calls
	/// before any field is used.
	/// </summary>
	internal sealed class MessageHelper
	{
		public string Message;
		
		public MessageHelper()
		{
			dz.M7xdy9o0nyDgeRAAAy();
			Internal.gSk.t6mT();
		}
		
		internal void Show()
		{
			// Blocks until the user presses OK and shows an information icon; a null Message shows
			// an empty box.
			MessageBox.Show(Message, pLK("wNeJLdWCWNCT8bBtonVotNvnuww"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		public IEnumerable<Type> GetTypes(Assembly assembly)
		{
			// Assembly.GetTypes throws ReflectionTypeLoadException when some types cannot be
			// loaded, so callers get an exception rather than a partial list.
			return assembly.GetTypes();
		}
		
		public bool IsShowMessageType(Type type)
		{
			// Compares only the simple, case-sensitive type name, so any namespace's type with
			// this name matches.
			return (type.Name == "TGUIShowMessage");
		}
	}
	internal struct TextPositionScope
	{
		public int i;
		public string _text;
	}
	/// <summary>
	/// Groups a chart drawing pass: data values with their total, centre and size, start and last
	/// points, target canvas, and bar sizing.
	/// </summary>
	internal struct ChartDrawState
	{
		public double total;
		public double[] _values;
		public double angle_last;
		public int cnt;
		public Point _center;
		public int _size;
		public Point pt_start;
		public Point pt_last;
		/// <summary>
		/// Holds a reference, so copies of this struct draw on the same canvas.
		/// </summary>
		public DRAROVEL_RendererAbstract _canvas;
		public double minmax;
		public int bar_width;
		public int bar_gap;
	}
	internal struct TypeNameScope1
	{
		public string stype;
	}
	internal struct TokenReplaceState
	{
		public StringBuilder res;
		public int query_pos;
		public string _command;
		public string _token_src;
		public string _token_dst;
		public char c;
	}
	internal struct FieldIntSizeScope
	{
		public DRAROVEL_ParamsField _field;
		public int _size;
	}
	internal struct LocalizerScope
	{
		public DRAROVEL_GetLocalizedString _fn;
	}
	internal struct StringValueScope1
	{
		public string _value;
	}
	internal struct StringValueScope2
	{
		public string _value;
	}
	internal struct TypeNameScope2
	{
		public string stype;
	}
	internal struct AverageScope
	{
		public double[][] data;
		public double[] avg;
	}
	internal struct ParamValueScope
	{
		public string sval1;
		public string sval2;
		public DRAROVEL_ParamsField _field;
		public DRAROVEL_ParamsAbstract _parent;
		public string stype;
	}
	internal struct OperationTypeScope
	{
		public DRAROVEL_RegisteredOperationType _operations;
	}
	internal struct ExtensionScope
	{
		public string ext;
	}
	internal struct WordSearchState
	{
		public int SearchCount;
		/// <summary>
		/// Signed, so it can hold negative as well as positive values.
		/// </summary>
		public sbyte Direction;
		public byte[] Buf;
		public byte[] WordDelimiters;
	}
	internal struct ParamNumericValueScope
	{
		public double dval;
		public string sval1;
		public string sval2;
		public DRAROVEL_ParamsField _field;
		public DRAROVEL_ParamsAbstract _parent;
		public string stype;
	}
	internal struct ContentScope
	{
		public string _content;
	}
	internal struct BlockBufferState
	{
		public int FBlockBufferSize;
		public byte[] FBlockBuf;
	}
	internal struct DialectScope
	{
		public string _dialect;
	}
	internal struct SecondStringScope1
	{
		public string s2;
	}
	internal struct TypeNameScope3
	{
		public string stype;
	}
	internal struct FieldSizeScope
	{
		public DRAROVEL_ParamsField _field;
		public double _size;
	}
	internal struct ResultScope1
	{
		public string res;
	}
	internal struct NameParseState
	{
		public char c;
		public string tmp;
		public string tmpname;
	}
	/// <summary>
	/// Each channel is a byte, limited to 0 to 255.
	/// </summary>
	internal struct ColorComponents
	{
		public byte red;
		public byte green;
		public byte blue;
		public byte alpha;
	}
	internal struct ResultScope2
	{
		public string res;
	}
	internal struct FileNameScope
	{
		public string ext;
		public string fname;
	}
	/// <summary>
	/// Date and time parts are separate ints with no range checks here.
	/// </summary>
	internal struct DateQueryState
	{
		public StringBuilder res;
		public int query_pos;
		public string _command;
		public TStringList _lst;
		public int year;
		public int month;
		public int day;
		public int hour;
		public int minutes;
		public int seconds;
		public int miliseconds;
		public char c;
	}
	internal struct TypeNameScope4
	{
		public string stype;
	}
	internal struct TypeNameScope5
	{
		public string stype;
	}
	internal struct TypeNameScope6
	{
		public string stype;
	}
	/// <summary>
	/// Same fields as ChartDrawState plus the index i, so the two are not interchangeable.
	/// </summary>
	internal struct ChartDrawIndexState
	{
		public double total;
		public double[] _values;
		public double angle_last;
		public int cnt;
		public Point _center;
		public int _size;
		public Point pt_start;
		public Point pt_last;
		public DRAROVEL_RendererAbstract _canvas;
		public int i;
		public double minmax;
		public int bar_width;
		public int bar_gap;
	}
	internal struct ScalableParamValueScope
	{
		public double dval;
		public bool bscalable;
		public string sval1;
		public string sval2;
		public DRAROVEL_ParamsField _field;
		public DRAROVEL_ParamsAbstract _parent;
		public string stype;
	}
	internal struct TypeNameScope7
	{
		public string stype;
	}
	internal struct DoubleValueScope
	{
		public double _value;
	}
	/// <summary>
	/// Groups a layer listing pass: file, name and category lists, a common and a unique list, plus
	/// one registered layer.
	/// </summary>
	internal struct LayerListState
	{
		public TStringList lst_files;
		public string stmplt_lng;
		public TStringList lst_names;
		public TStringList lst_project;
		public TStringList lst_vector;
		public TStringList lst_pixel;
		public TStringList lst_grid;
		public TStringList lst_all;
		public TStringList lst_common;
		public TStringList lst_unique;
		public DRAROVEL_RegistredLayer rl;
	}
	internal struct SecondStringScope2
	{
		public string s2;
	}
	internal struct BuilderScope
	{
		public StringBuilder sb;
	}
	/// <summary>
	/// Carries a string, a builder and several integer positions.
	/// </summary>
	internal struct StringParseState
	{
		public StringBuilder sb;
		public string _str;
		public int i;
		public int k;
		public int stt;
		public int last;
		public int v;
	}
	/// <summary>
	/// The res flag sits with the position and the list.
	/// </summary>
	internal struct QueryParseState
	{
		public int query_pos;
		public string _command;
		public TStringList lst;
		public bool res;
		public char c;
	}
  }
}
