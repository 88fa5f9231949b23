/*
 * Makes a ComboBox into a pen style picker backed by a DRAROVEL_ComboBoxHelper, which holds the
 * items and current value and calls back for classification, custom values and drawing. Values are
 * strings that SplitParamAsText breaks into a kind and two parameters. The kind picks the item
 * class: STOCK gives 's', FIELD gives 'f', and SYMBOL, CODE or other non-empty values give 'S'.
 * 's' and 'S' items are drawn from bitmaps supplied by GetBitmapEvent and cached in
 * __Global.oItemCache. 'f' items show their first parameter as text, and 'C' items show their
 * caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;

using LorlaRel.NDK.PVL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Combobox for DRAROVEL_PenStyle.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class DRAROVEL_PenStyleComboBox : ComboBox
	{
		#region internal

			/// <summary>
			/// Classifies a value by its kind. STOCK goes to the top group as 's', FIELD to the Lru
			/// group as 'f', and any other non-empty value to the Lru group as 'S'. The value is
			/// used as both caption and value.
			/// </summary>
			internal string getValue_Event(Object Sender, DRAROVEL_ComboBoxHelperValueEventArgs e)
			{
				String item = null;
				String par1 = null;
				String par2 = null;

				try
				{
					LorlaRel.NDK.__Global.SplitParamAsText(e.Value, ref item, ref par1, ref par2);

					if (item == "STOCK")
					{
						return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, e.Value, e.Value);
					}
					else if (item == "FIELD")
					{
						 return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 'f', DRAROVEL_ComboBoxHelperPosition.Lru, e.Value, e.Value);
					}
					else if (!LorlaRel.RTL.__Global.IsStringEmpty(e.Value))
					{
						return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 'S', DRAROVEL_ComboBoxHelperPosition.Lru, e.Value, e.Value);
					}
					else
					{
						// An empty value gives an empty string instead of an item.
						return "";
					}
				}
				catch (Exception )
				{
					// Exceptions from splitting or preparing are swallowed and treated like an
					// empty value.
					return "";
				}
			}

			/// <summary>
			/// Returns null when CustomEvent has no subscriber. Otherwise it splits the
			/// subscriber's result by kind: SYMBOL and CODE become 'S' items, FIELD becomes an 'f'
			/// item, and any other kind gives an empty string. With several subscribers, only the
			/// last return value is used.
			/// </summary>
			internal string getCustom_Event(Object Sender, DRAROVEL_ComboBoxHelperCustomEventArgs e)
			{
				String res;
				String item = null;
				String par1 = null;
				String par2 = null;

				if (fCustomEvent != null)
				{
					res = fCustomEvent(this, e);

					LorlaRel.NDK.__Global.SplitParamAsText(res, ref item, ref par1, ref par2);

					if (item == "SYMBOL" || item == "CODE")
					{
						return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 'S', DRAROVEL_ComboBoxHelperPosition.Lru, res, res);
					}
					else if (item == "FIELD")
					{
						return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 'f', DRAROVEL_ComboBoxHelperPosition.Lru, res, res);
					}
					else
					{
						return "";
					}
				}

				return null;
			}

			internal void render_Event(Object Sender, DRAROVEL_ComboBoxHelperRenderEventArgs e)
			{
				Color FontColor ;
				Color FontColorOnly ;
				Rectangle R1;
				String Key = null;
				String item = null;
				String par1 = null;
				String par2 = null;

				System.Drawing.Graphics canvas = (System.Drawing.Graphics) e.Graphics;

				// If bit 0 of the state is set, the system highlight colors are used; otherwise
				// the item's own back and fore colors.
				if (((int)e.State & 1) != 0 )
				{
					FontColorOnly = System.Drawing.SystemColors.Highlight ;
					FontColor = System.Drawing.SystemColors.HighlightText ;
				}
				else
				{
					FontColorOnly = e.BackColor ;
					FontColor = e.ForeColor ;
				}
				canvas.FillRectangle(new System.Drawing.SolidBrush(FontColorOnly), (Rectangle)e.Bounds );
				canvas.DrawRectangle( new System.Drawing.Pen(FontColorOnly, 1), (Rectangle)e.Bounds );

				// The content area is inset by one pixel on every side, so bounds 0,0,100,24
				// become 1,1,98,22.
				R1 = new Rectangle( e.Bounds.Left + 1 ,
									e.Bounds.Top + 1 ,
									e.Bounds.Width - 2,
									e.Bounds.Height - 2 );

				// The value is split for every item, but only the 'f' case uses the result.
				LorlaRel.NDK.__Global.SplitParamAsText(e.Value, ref item, ref par1, ref par2);

				switch (e.ClassEx)
				{
					// A field item shows par1, the first parameter after the kind, rather than its
					// caption.
					case 'f' :
								(canvas ).DrawString(par1, e.Font, new System.Drawing.SolidBrush(FontColor), R1.Left + 4, R1.Top + 4) ;
					break;
					case 'C' :
								(canvas ).DrawString(e.Caption, e.Font, new System.Drawing.SolidBrush(FontColor), R1.Left + 4, R1.Top + 4) ;
					break;
					case 'S' :
					case 's' :
					if (fGetBitmapEvent != null)
					{
						// The key combines type name, value, inset size and foreground color, so
						// each size and color gets its own bitmap, and other combo types sharing
						// the cache do not collide.
						Key = this.GetType().Name + "_" + e.Value + "_" + R1.Width + "_" + R1.Height + "_" + e.ForeColor.ToArgb();
						DRAROVEL_Bitmap res;
						if (!__Global.oItemCache.TryGetValue(Key, out res))
						{
							// The requested size is one pixel larger than the inset area each way:
							// 98 by 22 asks for 99 by 23. An empty result is cached too, so it is
							// not requested again.
							res = fGetBitmapEvent(Sender, new DRAROVEL_ComboBoxHelperGetBitmapEventArgs(e.Value, e.ForeColor, e.Font, R1.Right - R1.Left + 1, R1.Bottom - R1.Top + 1));
							__Global.oItemCache.Add(Key, res);
						}

						// A null or empty bitmap draws nothing beyond the background.
						if (!DRAROVEL_Bitmap.IsNilOrEmpty(res))
						{
							canvas.DrawImage( res.NativeBitmap as System.Drawing.Bitmap, R1.Left, R1.Top ) ;
						}
					}
					break;
				}
			}

			internal DRAROVEL_ComboBoxHelper helper;
			internal DRAROVEL_ComboBoxHelperCustomEvent fCustomEvent;
			internal DRAROVEL_ComboBoxHelperGetBitmapEvent fGetBitmapEvent;

			internal string InternalGetValue()
			{
				String res = helper.Value;
				return res;
			}

			internal void InternalSetValue(String _value)
			{
				helper.Value = _value;
			}

		#endregion

		/// <summary>
		///   Construct a DRAROVEL_PenStyleComboBox object.
		/// </summary>
		public DRAROVEL_PenStyleComboBox()
			: base()
		{
			// create a helper
			helper = new DRAROVEL_ComboBoxHelper(this, this.Name + "_PenStyle", 3, null);
			helper.ValueEvent += new DRAROVEL_ComboBoxHelperValueEvent(getValue_Event);
			helper.RenderEvent += new DRAROVEL_ComboBoxHelperRenderEvent(render_Event);
			helper.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(getCustom_Event);

			// Integer math gives 1.5 times the default item height (13 becomes 19), and the
			// drop-down is seven items plus 3 pixels (136).
			ItemHeight = ItemHeight * 3 / 2;
			DropDownHeight = 7 * ItemHeight + 3;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		///   Fill necessary values into the combo box.
		/// </summary>
		/// <param name="_hasSymbol">
		///   Indicate if Symbol must be filled also.
		/// </param>
		public void Fill(Boolean _hasSymbol)
		{
			// EndFill sits in finally, so it runs even if preparing or adding an item throws.
			helper.BeginFill();

			try
			{
				// Stock values are built as ConstructParamAsText("STOCK", name, ""), which
				// getValue_Event splits back to the kind STOCK; the bare name is the caption.
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "SOLID", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "SOLID", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "DASH", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "DASH", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "DOT", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "DOT", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "DASHDOT", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "DASHDOT", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "DASHDOTDOT", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "DASHDOTDOT", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "CLEAR", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "CLEAR", "")));

				// With symbols enabled, the Editor entry with value CODE is added first and the
				// symbol entry second. Both are 'C' command items in the bottom group.
				if (_hasSymbol)
					helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, "Editor...", "CODE"));

				if(_hasSymbol)
					helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(true,
									'C',
									DRAROVEL_ComboBoxHelperPosition.Bottom,
									LorlaRel.NDK.__Global._rsrcna(
										LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL
									)+"...",
                                    "SYMBOL")
								) ;

				// The by-field command entry is added whether or not symbols are requested, and it
				// always ends the list. Its value is the bare word FIELD.
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(true,
								'C',
								DRAROVEL_ComboBoxHelperPosition.Bottom,
								LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...",
                                "FIELD")
							) ;
			}
			finally
			{
				helper.EndFill();
			}
		}

		/// <summary>
		///   <para>
		///     Current value in the form of string.
		///     Details on the value format can be find in the <b>Configuration
		///     using codename</b>.
		///   </para>
		///   <para>
		///     Aktualna wartość ciągu znaków.
		///     Szczegóły na temat wartości formatu można znaleźć w <b>Konfiguracja
		///     używając nazw</b>.
		///   </para>
		/// </summary>
		public string Value
		{
			get
			{
				return InternalGetValue();
			}
			set
			{
				InternalSetValue(value);
			}
		}

		/// <inheritdoc cref="DRAROVEL_ComboBoxHelper.CustomEvent"/>
		public event DRAROVEL_ComboBoxHelperCustomEvent CustomEvent
		{
			add
			{
				// The chained subscribers are invoked by getCustom_Event, whose result is
				// classified by its kind.
				fCustomEvent = Delegate.Combine(
										 fCustomEvent,
										 value
									   ) as DRAROVEL_ComboBoxHelperCustomEvent;
			}
			remove
			{
				fCustomEvent = Delegate.Remove(
										fCustomEvent,
										value
									  ) as DRAROVEL_ComboBoxHelperCustomEvent;
			}
		}

		/// <summary>
		///   Occurs when bitmap is requested for the item.
		/// </summary>
		public event DRAROVEL_ComboBoxHelperGetBitmapEvent GetBitmapEvent
		{
			add
			{
				fGetBitmapEvent = Delegate.Combine(
										 fGetBitmapEvent,
										 value
									   ) as DRAROVEL_ComboBoxHelperGetBitmapEvent;
			}
			remove
			{
				fGetBitmapEvent = Delegate.Remove(
										fGetBitmapEvent,
										value
									  ) as DRAROVEL_ComboBoxHelperGetBitmapEvent;
			}
		}
	}
}
