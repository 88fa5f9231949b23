/*
 * Shows SVG symbols from DRAROVEL_SymbolLibrarySVG as large icons in a WinForms ListView, backed
 * by an ImageList whose image positions match the items' image indexes. doCreate opens the library
 * and sizes the images from the context scale. ItemsAdd renders a preview for a symbol name,
 * appends it to the ImageList and adds an item keyed by that name and captioned from the library.
 * ItemsClear empties both collections and recomputes the image size. Selection goes through the
 * ListView's selected items, clicks reach the handler in oOnClick_ via doOnClick and OnClick, and
 * doDestroy frees the ListView and ImageList before the base teardown.
 */
using System ;
using System.Windows.Forms;
using System.Drawing;

using PvlNativeWinForms  ;
using LorlaRel.RTL ;
using LorlaRel.NDK ;
using LorlaRel.NDK.PVL ;

namespace Internal {
class DRAROVEL_PvlSVGList : LorlaRel.NDK.PVL.DRAROVEL_PvlControl,
						LorlaRel.NDK.PVL.IGIS_PvlSVGList {

	#region private attributes

	/// <summary>
	/// Library handle taken from DRAROVEL_SymbolLibrarySVG.Handle; it supplies each item's preview
	/// bitmap and caption.
	/// </summary>
	private DRAROVEL_SymbolLibrarySVG oLib_;
	private TStringList sNames_;
	/// <summary>
	/// Image store attached as LargeImageList. An item's image index points into it, so images and
	/// items are added and cleared together.
	/// </summary>
	private ImageList hImages_;
	private LorlaRel.NDK.DRAROVEL_Color clrText_ ;
	private LorlaRel.NDK.DRAROVEL_Color clrBackground_ ;
	private LorlaRel.NDK.PVL.DRAROVEL_PvlEvent oOnClick_;
	#endregion //-- private attributes

	#region override public methods

	protected internal override void doCreate(
		LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
	)
	{
	  // MultiSelect is off, so at most one item is selected at a time, which fget_ItemIndex relies
	  // on.
	  oObject = new ListView();
	  (oObject as ListView).Click += new EventHandler(this.doOnClick);
	  (oObject as ListView).BorderStyle = BorderStyle.None;
	  (oObject as ListView).MultiSelect = false ;
	  oLib_ = DRAROVEL_SymbolLibrarySVG.Handle;
	  // The library is opened here, before any ItemsAdd asks it for previews or captions.
	  oLib_.OpenForBrowsing();
	  hImages_ = new ImageList();
	  // Size is a struct, so each side is changed on a copy and assigned back. Both sides are
	  // RoundS of 64 * CanvasScale * GUIScale; for example, CanvasScale 1.5 and GUIScale 1 give 96
	  // x 96 icons.
	  System.Drawing.Size _sz = hImages_.ImageSize;
	  _sz.Height = (int)LorlaRel.RTL.__Global.RoundS(
		64f * oContext.CanvasScale * LorlaRel.NDK.__Global.GUIScale);
	  hImages_.ImageSize = _sz;
	  _sz = hImages_.ImageSize;
	  _sz.Width = (int)LorlaRel.RTL.__Global.RoundS(
		64f * oContext.CanvasScale * LorlaRel.NDK.__Global.GUIScale);
	  hImages_.ImageSize = _sz;
	  (oObject as Control).Parent = _context.NativeParent as Control;
	  (oObject as ListView).LargeImageList = hImages_;
	  (oObject as ListView).View = View.LargeIcon;
	  (oObject as ListView).Width = fget_Width();
	  (oObject as ListView).Height = fget_Height();

	  initColorProperties() ;
	}

	protected internal override void doDestroy(
	)
	{
		{
			// Each reference is passed by ref to FreeObject and the result is written back to its
			// field. The ListView and ImageList are handled before base.doDestroy runs.
			object _t1 = (object)oObject; LorlaRel.RTL.__Global.FreeObject(ref _t1); oObject = _t1;
			_t1 = (object)hImages_; LorlaRel.RTL.__Global.FreeObject(ref _t1); hImages_ = (ImageList)_t1;
			base.doDestroy();
		}
	}
	#endregion // override public methods
  
	#region private methods

	internal void initColorProperties(
	)
	{
		this.clrText_ = LorlaRel.RTL.__Global.GISColor(SystemColors.WindowText);
		this.clrBackground_ = LorlaRel.RTL.__Global.GISColor(SystemColors.Window);
	}

	internal void OnClick(
		object _sender
	)
	{
		// Nothing happens without a handler, and the handler gets oMaster instead of the ListView.
		if (oOnClick_ != null)
			oOnClick_(oMaster);
	}

	#endregion // private methods

	#region private events forwarders

	internal void doOnClick(
	  object sender,
	  System.EventArgs e
	)
	{
		this.OnClick(oMaster);
	}
	#endregion // private events

	#region private methods

	protected internal LorlaRel.RTL.TList<string> fget_ItemList()
	{
		LorlaRel.RTL.TList<string> result = new LorlaRel.RTL.TList<string>();
		{
			int _idx;
			int _stop = (oObject as ListView).Items.Count - 1;
			_idx = 0;
			if (_idx <= _stop)
				do
				{
					result.Add((oObject as ListView).Items[_idx].ToString());
					++_idx;
				} while ((_idx) != (_stop + 1));
		}
		return result;
	}

	protected internal int fget_ItemsCount()
	{
		int result = (oObject as ListView).Items.Count;
		return result;
	}

	protected internal String fget_Item(
	  int _idx
	)
	{
		String result = default(String);
		if (_idx >= 0)
		{
			// Returns Name, which ItemsAdd sets to the symbol name used as key, not the caption
			// shown under the icon. A negative index gives null.
			result = (oObject as ListView).Items[_idx].Name;
		}
		return result;
	}

	protected internal LorlaRel.RTL.TList<string> fget_SelectedItems()
	{
		LorlaRel.RTL.TList<string> result =
			default(LorlaRel.RTL.TList<string>);
		return result;
	}

	protected internal bool fget_Multiselect()
	{
		bool result = default(bool);
		return result;
	}

	protected internal void fset_Multiselect(
	  bool _value
	)
	{
	}

	protected internal bool fget_Selected(
	  int _idx
	)
	{
		bool result = default(bool);
		return result;
	}

	protected internal void fset_Selected(
	  int _idx,
	  bool _value
	)
	{
	}

	protected internal int fget_ItemIndex()
	{
		// -1 means no selection; otherwise this is the index of the first selected item, which
		// with MultiSelect off is the only one.
		int result = -1;
		if ((oObject as ListView).SelectedItems.Count > 0)
			result = (oObject as ListView).SelectedItems[0].Index;
		return result;
	}

	protected internal void fset_ItemIndex(
	  int _value
	)
	{
		{
			// A negative value clears the selection. Any other value selects and focuses that
			// item, and an index past the end throws from the Items indexer.
			if (_value < 0)
				(oObject as ListView).SelectedItems.Clear();
			else
			{
				(oObject as ListView).Items[_value].Selected = true;
				(oObject as ListView).FocusedItem = (oObject as ListView).Items[_value];
			}
		}
	}

	protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent fget_OnClick()
	{
		LorlaRel.NDK.PVL.DRAROVEL_PvlEvent result = this.oOnClick_;
		return result;
	}

	protected internal void fset_OnClick(
	  LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value
	)
	{
		this.oOnClick_ = _value;
	}

	#endregion // private methods

	#region Interface DRAROVEL_IPvlListBox

	/// <summary>
	/// The explicit interface members below forward unchanged to the methods above.
	/// </summary>
	LorlaRel.RTL.TList<string> LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_ItemList()
	{
		return this.fget_ItemList();
	}

	int LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_ItemsCount()
	{
		return this.fget_ItemsCount();
	}

	String LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_Item(
	  int _idx
	)
	{
		return this.fget_Item(_idx);
	}

	int LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_ItemIndex()
	{
		return this.fget_ItemIndex();
	}

	void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_ItemIndex(
	  int _value
	)
	{
		this.fset_ItemIndex(_value);
	}

	LorlaRel.RTL.TList<string> LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_SelectedItems()
	{
		return this.fget_SelectedItems();
	}

	bool LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_Multiselect()
	{
		return this.fget_Multiselect();
	}

	void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_Multiselect(
	  bool _value
	)
	{
		this.fset_Multiselect(_value);
	}

	bool LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_Selected(
	  int _idx
	)
	{
		return this.fget_Selected(_idx);
	}

	void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_Selected(
	  int _idx,
	  bool _value
	)
	{
		this.fset_Selected(_idx, _value);
	}

	LorlaRel.NDK.PVL.DRAROVEL_PvlEvent LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_OnClick()
	{
		return this.fget_OnClick();
	}

	void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_OnClick(
	  LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value
	)
	{
		this.fset_OnClick(_value);
	}
	#endregion // interface DRAROVEL_IPvlListBox

	#region public methods
	public void BeginUpdate(
	)
	{ (oObject as ListView).BeginUpdate(); }


	public void EndUpdate(
	)
	{ (oObject as ListView).EndUpdate(); }


	public void ItemsClear(
	)
	{
		(oObject as ListView).Items.Clear();
		// Clearing the images along with the items lets the next ItemsAdd start again at image
		// index 0.
		ImageList _h = hImages_;
		_h.Images.Clear();
		oContext.Refresh();
		// The new side is RoundS of 64 * CanvasScale * PPIFix * GUIScale, read after
		// oContext.Refresh. With CanvasScale 1, PPIFix 1.5 and GUIScale 1 it is 96, applied to
		// both height and width.
		int _sz = (int)(LorlaRel.RTL.__Global.RoundS(
			(float)(64 * oContext.CanvasScale * oContext.PPIFix *
			LorlaRel.NDK.__Global.GUIScale)));
		System.Drawing.Size _s = hImages_.ImageSize;
		_s.Height = (int)(LorlaRel.RTL.__Global.RoundS(_sz));
		hImages_.ImageSize = _s;
		_s = hImages_.ImageSize;
		_s.Width = (int)(LorlaRel.RTL.__Global.RoundS(_sz));
		hImages_.ImageSize = _s;
	}


	public void ItemsAdd(
	  String _item
	)
	{
		oContext.Refresh();
		// The preview is rendered for the item name at the context PPI and the current image
		// height, so icons follow the size set by doCreate or ItemsClear.
		Bitmap _bmp = oLib_.GetPreview(_item, oContext.PPI, hImages_.ImageSize.Height).NativeBitmap as Bitmap;
		// The bitmap is appended, so Count - 1 is its position. With two images already present it
		// lands at 2, and the new item gets image index 2, key _item and its caption from
		// GetCaption.
		hImages_.Images.Add(_bmp);
		object _o = hImages_.Images[hImages_.Images.Count - 1];
		_o.ToString();
		(oObject as ListView).Items.Add(_item, oLib_.GetCaption(_item),
			hImages_.Images.Count - 1);
	}


	#endregion // public methods

	#region public methods
	public override void SetFocus(
	)
	{ (oObject as ListView).Focus(); }


	public override void DoRedraw(
	)
	{ }

	public override PvlNativeWinForms.MetaClass GetMetaClass(
	)
	{ return DRAROVEL_PvlSVGList.MetaClass.Instance; }
	#endregion // public methods



	/// <summary>
	/// Factory that creates DRAROVEL_PvlSVGList from a context; a single instance is shared.
	/// </summary>
	public new class MetaClass : DRAROVEL_PvlControl.MetaClass
	{
		public static readonly new MetaClass Instance;

		static MetaClass()
		{
			Instance = new MetaClass();
		}
		protected internal MetaClass() : base()
		{
		}

		public override System.Type ActualType()
		{
			return typeof(DRAROVEL_PvlSVGList);
		}

		public override object @new(
		 LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
		)
		{
			return new DRAROVEL_PvlSVGList(_context);
		}
	}



	public DRAROVEL_PvlSVGList(
	  LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
	) : base(_context)
	{
	}
  }
}
