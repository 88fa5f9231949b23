/*
 * Shows either a stretched image or a centred text caption inside a WinForms Panel, for the
 * platform preview-panel interface. doCreate builds the Panel with a Label and a PictureBox as
 * children. fset_Bitmap and fset_Caption update one child and then call Invalidate, which uses the
 * hasBitmap flag to size the chosen child to the panel and hide the other. The font accessors
 * rebuild the label's Font one property at a time. The styled-area colour is reset from the system
 * text colour on create and on each redraw.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;

using LorlaRel.RTL;

#pragma warning disable 1591
#pragma warning disable 1573
namespace Internal
{
	internal class PreviewPanelWin : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel
	{
		/// <summary>
		/// Returned by fget_StyledAreaColor; updateStyledAreaColor overwrites it with the system
		/// WindowText colour.
		/// </summary>
		private LorlaRel.NDK.DRAROVEL_Color styledAreaColor;
		/// <summary>
		/// True only when the last non-null value given to fset_Bitmap wrapped a
		/// System.Drawing.Bitmap; Invalidate uses it to choose between the image and the caption.
		/// </summary>
		private bool hasBitmap;
		protected System.Windows.Forms.Label captionLabel;
		protected System.Windows.Forms.PictureBox pictureBox;
		protected internal override void doCreate(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
		{
			PreviewPanelWin self=this;
			nativeObject = new  Panel();
			captionLabel = new  System.Windows.Forms.Label();
			captionLabel.Parent = nativeObject as Panel;
			captionLabel.Visible = false;
			captionLabel.AutoSize = false;
			captionLabel.TextAlign = ContentAlignment.MiddleCenter;
			pictureBox = new  System.Windows.Forms.PictureBox();
			pictureBox.Parent = nativeObject as Panel;
			// StretchImage scales any image to the box's size without keeping its aspect ratio, so
			// the image fills the area Invalidate gives the box.
			pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBox.Visible = false;
			(nativeObject as Control).Parent = _context.NativeParent as System.Windows.Forms.Control;
			captionLabel.Width = self.fget_Width();
			captionLabel.Height = self.fget_Height();
			pictureBox.Width = self.fget_Width();
			pictureBox.Height = self.fget_Height();
			pictureBox.Visible = true;
			// updateStyledAreaColor replaces this value on the next line, so after doCreate the
			// field holds the system WindowText colour.
			styledAreaColor= LorlaRel.NDK.DRAROVEL_Color.Red;
			self.updateStyledAreaColor();
		}

		internal void updateStyledAreaColor()
		{
			styledAreaColor= LorlaRel.RTL.__Global.GISColor(System.Drawing.SystemColors.WindowText);
		}

		protected internal override bool fget_IsStyled ()
		{
			bool result = true ;
			return result;
		}

		protected internal string fget_Caption ()
		{
			string result = captionLabel.Text;
			return result;
		}
		string LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_Caption() {
			 return this.fget_Caption( ); }
		protected internal virtual void fset_Caption (string value)
		{
			captionLabel.Text = value;
			// Invalidate resizes the label again to the panel. While hasBitmap is true, the new
			// caption stays hidden behind the image.
			captionLabel.Width = fget_Width();
			captionLabel.Height = fget_Height();
			Invalidate();
		}
		void LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fset_Caption (string value){
            this.fset_Caption( value);}

		protected internal int fget_FontSize ()
		{
			// Font.Size is a float, so it goes through RoundS before the cast to int.
			int result = (int) LorlaRel.RTL.__Global.RoundS(captionLabel.Font.Size);
			return result;
		}
		int LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_FontSize() {
			 return this.fget_FontSize( ); }
		protected internal void fset_FontSize (int value)
		{
			// A Font cannot be changed after it is created, so each font setter builds a new one
			// and copies the other two properties from the current Font.
			captionLabel.Font = new Font(captionLabel.Font.Name, value, captionLabel.Font.Style);
		}
		void LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fset_FontSize (int value){
            this.fset_FontSize( value);}

		protected internal LorlaRel.NDK.DRAROVEL_FontStyle fget_FontStyle ()
		{
			LorlaRel.NDK.DRAROVEL_FontStyle result;
			// Each System.Drawing.FontStyle bit (Bold 1, Italic 2, Underline 4, Strikeout 8) is
			// tested and the matching platform flag is ORed in. For example, a bold italic font
			// (3) yields Bold | Italic.
			LorlaRel.NDK.DRAROVEL_FontStyle flag = (LorlaRel.NDK.DRAROVEL_FontStyle)(0);
			result = flag;
			if ((1 & (int) captionLabel.Font.Style) != 0)
			{
				flag = LorlaRel.NDK.DRAROVEL_FontStyle.Bold;
				LorlaRel.NDK.DRAROVEL_FontStyle combined = result | flag;
				result = combined;
			}
			if ((2 & (int) captionLabel.Font.Style) != 0)
			{
				flag = LorlaRel.NDK.DRAROVEL_FontStyle.Italic;
				LorlaRel.NDK.DRAROVEL_FontStyle combined = result | flag;
				result = combined;
			}
			if ((4 & (int) captionLabel.Font.Style) != 0)
			{
				flag = LorlaRel.NDK.DRAROVEL_FontStyle.Underline;
				LorlaRel.NDK.DRAROVEL_FontStyle combined = result | flag;
				result = combined;
			}
			if ((8 & (int) captionLabel.Font.Style) != 0)
			{
				flag = LorlaRel.NDK.DRAROVEL_FontStyle.StrikeOut;
				LorlaRel.NDK.DRAROVEL_FontStyle combined = result | flag;
				result = combined;
			}
			LorlaRel.NDK.DRAROVEL_FontStyle style = result;
			return style;
		}
		LorlaRel.NDK.DRAROVEL_FontStyle LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_FontStyle() {
			 return this.fget_FontStyle( ); }
		protected internal void fset_FontStyle (LorlaRel.NDK.DRAROVEL_FontStyle value)
		{
			// The platform value is read with the same 1/2/4/8 masks. Because the FontStyle values
			// are distinct bits, adding them equals ORing them; for example, bits 1 and 4 give
			// Bold + Underline = 5.
			FontStyle style = (FontStyle)(0);
			if ((1 & (int) value) != 0)
				style = style + ((int)FontStyle.Bold);
			if ((2 & (int) value) != 0)
				style = style + ((int)FontStyle.Italic);
			if ((4 & (int) value) != 0)
				style = style + ((int)FontStyle.Underline);
			if ((8 & (int) value) != 0)
				style = style + ((int)FontStyle.Strikeout);
			captionLabel.Font = new Font(captionLabel.Font.Name, captionLabel.Font.Size, style);
		}
		void LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fset_FontStyle (LorlaRel.NDK.DRAROVEL_FontStyle value){
            this.fset_FontStyle( value);}

		protected internal string fget_FontFamily ()
		{
			string result = captionLabel.Font.Name;
			return result;
		}
		string LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_FontFamily() {
			 return this.fget_FontFamily( ); }
		protected internal void fset_FontFamily (string value)
		{
			captionLabel.Font = new Font(value, captionLabel.Font.Size, captionLabel.Font.Style);
		}
		void LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fset_FontFamily (string value){
            this.fset_FontFamily( value);}

		protected internal bool fget_Border ()
		{
			// Only FixedSingle counts as a border, so a Fixed3D panel reads as false.
			bool result = (nativeObject as Panel).BorderStyle==BorderStyle.FixedSingle;
			return result;
		}
		bool LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_Border() {
			 return this.fget_Border( ); }
		protected internal void fset_Border (bool value)
		{
			if (value)
				(nativeObject as Panel).BorderStyle = BorderStyle.FixedSingle;
			else
				(nativeObject as Panel).BorderStyle = BorderStyle.None;
		}
		void LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fset_Border (bool value){
            this.fset_Border( value);}

		protected internal LorlaRel.NDK.DRAROVEL_Bitmap fget_Bitmap ()
		{
			// Each call returns a new wrapper loaded from the picture box's current Image, not the
			// object passed to fset_Bitmap.
			LorlaRel.NDK.DRAROVEL_Bitmap bmp=new  LorlaRel.NDK.DRAROVEL_Bitmap();
			bmp.LoadFromBitmap(pictureBox.Image,"");
			LorlaRel.NDK.DRAROVEL_Bitmap result = bmp;
			return result;
		}
		LorlaRel.NDK.DRAROVEL_Bitmap LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_Bitmap() {
			 return this.fget_Bitmap( ); }
		protected internal virtual void fset_Bitmap (LorlaRel.NDK.DRAROVEL_Bitmap value)
		{
			// A null value is ignored: the previous image, hasBitmap and which child is visible
			// all stay unchanged.
			if (value != null) { 
			  pictureBox.Width = fget_Width();
			  pictureBox.Height = fget_Height();
			  // hasBitmap is cleared first, so a wrapper whose NativeBitmap is not a
			  // System.Drawing.Bitmap switches the panel back to the caption. The old image stays
			  // assigned to the hidden picture box.
			  hasBitmap= false;
				if (value.NativeBitmap is Bitmap) {
				  pictureBox.Image = value.NativeBitmap as Bitmap;
				  hasBitmap= true;
				}
			  this.Invalidate();
			};
		}
		void LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fset_Bitmap (LorlaRel.NDK.DRAROVEL_Bitmap value){
            this.fset_Bitmap( value);}

		protected internal LorlaRel.NDK.DRAROVEL_Color fget_Color ()
		{
			// The panel's background colour is converted with GISColor here and with WinFormsColor
			// in the setter.
			LorlaRel.NDK.DRAROVEL_Color result = LorlaRel.RTL.__Global.GISColor((nativeObject as Panel).BackColor);
			return result;
		}
		LorlaRel.NDK.DRAROVEL_Color LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_Color() {
			 return this.fget_Color( ); }
		protected internal void fset_Color (LorlaRel.NDK.DRAROVEL_Color value)
		{
			 (nativeObject as Panel).BackColor = LorlaRel.RTL.__Global.WinFormsColor(value);
		}
		void LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fset_Color (LorlaRel.NDK.DRAROVEL_Color value){
            this.fset_Color( value);}

		protected internal LorlaRel.NDK.DRAROVEL_Color fget_StyledAreaColor ()
		{
			LorlaRel.NDK.DRAROVEL_Color result = styledAreaColor;
			return result;
		}
		LorlaRel.NDK.DRAROVEL_Color LorlaRel.NDK.PVL.IGIS_PvlPreviewPanel. fget_StyledAreaColor() {
			 return this.fget_StyledAreaColor( ); }
		/// <summary>
		/// Does no painting. It sizes the active child to the panel's current size, shows it and
		/// hides the other, so it has to follow any change to hasBitmap or the caption for that
		/// change to show.
		/// </summary>
		public  void Invalidate()
		{
		  if (hasBitmap) {
			pictureBox.Width = (nativeObject as Panel).Width;
			pictureBox.Height = (nativeObject as Panel).Height;
			captionLabel.Visible = false;
			pictureBox.Visible = true;
		  }
		  else {
			captionLabel.Width = (nativeObject as Panel).Width;
			captionLabel.Height = (nativeObject as Panel).Height;
			captionLabel.Visible = true;
			pictureBox.Visible = false;
		  }
		}
		/// <summary>
		/// A redraw only refreshes styledAreaColor; it neither resizes nor toggles the children.
		/// </summary>
		public override  void DoRedraw( )
		{
			PreviewPanelWin self=this;
			{
				self.updateStyledAreaColor();
			}
		}
		public override  void SetFocus( )
		{
			(nativeObject as Panel).Focus();
		}
		public override PvlNativeWinForms.MetaClass GetMetaClass(){
			return PreviewPanelWin.MetaClass.Instance;
		}
		public PreviewPanelWin( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base( _context){
			global::dz.M7xdy9o0nyDgeRAAAy();
			global::Internal.gSk.t6mT();
		}
		new public class MetaClass : PvlControlWinForms.MetaClass{
			public static readonly PreviewPanelWin.MetaClass Instance;
			protected internal MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
			}
			static MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
				// Built once in the static constructor and shared by every GetMetaClass call.
				global::Internal.PreviewPanelWin.MetaClass.Instance = new MetaClass();
			}
			public override  System.Type ActualType() {
				return typeof(PreviewPanelWin);
			}
			public override  object @new(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) {
				return new PreviewPanelWin(_context);
			}
		}
	}
}
