/*
 * Makes a ComboBox into a brush pattern picker, with a DRAROVEL_ComboBoxHelper holding the items
 * and the current value and calling back into this class. The helper calls getValue_Event to turn
 * a value string into a prepared item, getCustom_Event to get a value from CustomEvent
 * subscribers, and render_Event to paint each item. Fill loads eight stock patterns and one or two
 * command entries. Bitmaps come from GetBitmapEvent subscribers and are kept in
 * __Global.oItemCache, keyed by type, value, size and color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.RTL;

using LorlaRel.NDK.PVL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Combobox for DRAROVEL_BrushStyle.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class DRAROVEL_PatternComboBox : ComboBox
	{
		#region internal

			/// <summary>
			/// Splits the value into a kind and two parameters and looks only at the kind. A STOCK
			/// value becomes an 's' item in the top group, and any other non-empty value becomes a
			/// 'B' item in the Lru group. In both cases the value serves as caption and value.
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
					else if (!LorlaRel.RTL.__Global.IsStringEmpty(e.Value))
					{
						return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 'B', DRAROVEL_ComboBoxHelperPosition.Lru, e.Value, e.Value);
					}
					else
					{
						return "";
					}
				}
				catch (Exception )
				{
					// An exception from splitting or preparing is swallowed and gives the same
					// empty result as an empty value.
					return "";
				}
			}

			/// <summary>
			/// Returns null when CustomEvent has no subscriber and an empty string when the
			/// subscriber returns an empty value. Otherwise it returns a 'B' item in the Lru group
			/// built from that value. With several subscribers, only the last delegate's return
			/// value is used.
			/// </summary>
			internal string getCustom_Event(Object Sender, DRAROVEL_ComboBoxHelperCustomEventArgs e)
			{
				string res;

				if (fCustomEvent != null)
				{
					res = fCustomEvent(this, e);
					if (!LorlaRel.RTL.__Global.IsStringEmpty(res))
					{
						return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 'B', DRAROVEL_ComboBoxHelperPosition.Lru, res, res);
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
				Color FontColor, FontColorOnly;
				Rectangle R1;
				string Key;
				DRAROVEL_Bitmap res;

				System.Drawing.Graphics canvas = (System.Drawing.Graphics) e.Graphics;

				// If bit 0 of the state is set, the item is painted in the system highlight
				// colors; otherwise it uses its own back and fore colors.
				if (((int)e.State & 1) != 0)
				{
					FontColorOnly = System.Drawing.SystemColors.Highlight;
					FontColor = System.Drawing.SystemColors.HighlightText;
				}
				else
				{
					FontColorOnly = e.BackColor ;
					FontColor = e.ForeColor ;
				}

				R1 = e.Bounds ;

				canvas.FillRectangle(new System.Drawing.SolidBrush(FontColorOnly),  R1);
				canvas.DrawRectangle(new System.Drawing.Pen(FontColorOnly, 1), R1);

				// The content area is inset by one pixel at left and top and is 2 narrower and 3
				// shorter, so bounds 0,0,100,24 become 1,1,98,21.
				R1.X = R1.X + 1;
				R1.Y = R1.Y + 1;
				R1.Width = R1.Width - 2;
				R1.Height = R1.Height - 3;

				switch (e.ClassEx )
				{
					// 'C' items are drawn as caption text only; classes other than 'C', 'B' and
					// 's' get only the background.
					case 'C' :
					(canvas ).DrawString(e.Caption, e.Font, new System.Drawing.SolidBrush(FontColor), R1.Left + 4, R1.Top + 4);
					break;
					case 'B' :
					case 's' :
					// Without a GetBitmapEvent subscriber, bitmap items show only their background
					// and nothing is cached.
					if (fGetBitmapEvent != null)
					{
						// The type name in the key keeps this combo's entries apart from other
						// combo types sharing the cache. The size and color parts give each size
						// and color its own bitmap.
						Key = this.GetType().Name + "_" + e.Value + "_" + R1.Width + "_" + R1.Height + "_" + e.ForeColor.ToArgb();
						if (!__Global.oItemCache.TryGetValue(Key, out res))
						{
							// The requested size is one pixel larger than the inset area each way:
							// 98 by 21 asks for 99 by 22. The result is cached even when empty, so
							// that key is never requested again.
							res = fGetBitmapEvent(Sender, new DRAROVEL_ComboBoxHelperGetBitmapEventArgs(e.Value, e.ForeColor, e.Font, R1.Right - R1.Left + 1, R1.Bottom - R1.Top + 1));
							__Global.oItemCache.Add(Key, res);
						}
						if (!DRAROVEL_Bitmap.IsNilOrEmpty(res))
						{
							canvas.DrawImage( res.NativeBitmap as System.Drawing.Bitmap , R1.Left, R1.Top ) ;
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
				string res;

				res = helper.Value;

				return res;
			}

			internal void InternalSetValue(String _value)
			{
				helper.Value = _value;
			}

        #endregion

		/// <summary>
		///   Construct a DRAROVEL_PatternComboBox object.
		/// </summary>
		public DRAROVEL_PatternComboBox()
			: base()
		{
			// create a helper
			helper = new DRAROVEL_ComboBoxHelper(this, this.Name + "_BrushStyle", 3, null);
			helper.ValueEvent += new DRAROVEL_ComboBoxHelperValueEvent(getValue_Event);
			helper.RenderEvent += new DRAROVEL_ComboBoxHelperRenderEvent(render_Event);
			helper.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(getCustom_Event);

			// Integer math makes items 1.5 times the default height (13 becomes 19), and the
			// drop-down shows seven items plus 3 pixels (7 * 19 + 3 = 136).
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
			// The finally block makes EndFill run even if preparing or adding an item throws.
			helper.BeginFill();

			try
			{
				// Each stock value is built as ConstructParamAsText("STOCK", name, ""), so
				// getValue_Event splits it back to the kind STOCK and an 's' item; the bare name
				// is the caption.
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "SOLID", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "SOLID", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "TRANSPARENT", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "TRANSPARENT", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "HORIZONTAL", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "HORIZONTAL", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "VERTICAL", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "VERTICAL", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "FDIAGONAL", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "FDIAGONAL", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "BDIAGONAL", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "BDIAGONAL", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "CROSS", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "CROSS", "")));
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "DIAGCROSS", LorlaRel.NDK.__Global.ConstructParamAsText("STOCK", "DIAGCROSS", "")));

				// Command entries are 'C' items in the bottom group, drawn as text. Their caption
				// is a localized resource plus an ellipsis, and their value is the bare word
				// TEXTURE or SYMBOL.
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(true,
								'C',
								DRAROVEL_ComboBoxHelperPosition.Bottom,
								LorlaRel.NDK.__Global._rsrcna(
									LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP
								)+"...",
                                "TEXTURE")
							) ;
				if (_hasSymbol)
					helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(true,
									'C',
									DRAROVEL_ComboBoxHelperPosition.Bottom,
									LorlaRel.NDK.__Global._rsrcna(
										LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL
									)+"...",
                                    "SYMBOL")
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
				// The chained subscribers are invoked by getCustom_Event with this control as
				// sender.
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
