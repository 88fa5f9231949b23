/*
 * Makes a ComboBox into a shield picker backed by a DRAROVEL_ComboBoxHelper, which stores the
 * items and current value and calls back to classify values, get custom values and paint items.
 * Every non-empty value, and every non-empty value from CustomEvent, becomes a 'B' bitmap item in
 * the Lru group. Fill adds only two bottom entries: a clear entry and a symbol command. Bitmaps
 * come from GetBitmapEvent subscribers and are cached in __Global.oItemCache.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.RTL;

using LorlaRel.NDK.PVL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Combobox for shields.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class DRAROVEL_ShieldComboBox : ComboBox
	{
		#region internal

			/// <summary>
			/// Any non-empty value becomes a 'B' item in the Lru group, with the value as both
			/// caption and value; the split parameters play no part in the choice.
			/// </summary>
			internal string getValue_Event(Object Sender, DRAROVEL_ComboBoxHelperValueEventArgs e)
			{
				String item = null;
				String par1 = null;
				String par2 = null;

				try
				{
					LorlaRel.NDK.__Global.SplitParamAsText(e.Value, ref item, ref par1, ref par2);

					if (!LorlaRel.RTL.__Global.IsStringEmpty(e.Value))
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
					// Exceptions are swallowed and give the same empty string as an empty value.
					return "";
				}
			}

			/// <summary>
			/// Returns null with no CustomEvent subscriber and an empty string when the subscriber
			/// returns an empty value. Otherwise it returns a 'B' item built from the returned
			/// value; with several subscribers, only the last return value counts.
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

				// If bit 0 of the state is set, the item uses the system highlight colors;
				// otherwise its own back and fore colors.
				if (((int)e.State & 1) != 0 )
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

				// The content area is inset one pixel at left and top and is 2 narrower and 3
				// shorter, so 0,0,100,24 becomes 1,1,98,21.
				R1.X = R1.X + 1;
				R1.Y = R1.Y + 1;
				R1.Width = R1.Width - 2;
				R1.Height = R1.Height - 3;

				switch (e.ClassEx )
				{
					case 'C' :
						(canvas ).DrawString(e.Caption, e.Font, new System.Drawing.SolidBrush(FontColor), R1.Left + 4, R1.Top + 4);
					break;
					case 'B' :
					case 's' :
					if (fGetBitmapEvent != null)
					{
						// The key holds type name, value, inset size and foreground color, keeping
						// shield entries apart from other combo types in the shared cache.
						Key = this.GetType().Name + "_" + e.Value + "_" + R1.Width + "_" + R1.Height + "_" + e.ForeColor.ToArgb();
						if (!__Global.oItemCache.TryGetValue(Key, out res))
						{
							// The requested size is one pixel larger each way, for example 99 by
							// 22 for a 98 by 21 area. The result is cached even when empty.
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
				String res = helper.Value;
				return res;
			}

			internal void InternalSetValue(String _value)
			{
				helper.Value = _value;
			}

		#endregion

		/// <summary>
		///   Construct a DRAROVEL_ShieldComboBox object.
		/// </summary>
		public DRAROVEL_ShieldComboBox()
			: base()
		{
			// create a helper
			helper = new DRAROVEL_ComboBoxHelper(this, this.Name + "_Shield", 3, null);
			helper.ValueEvent += new DRAROVEL_ComboBoxHelperValueEvent(getValue_Event);
			helper.RenderEvent += new DRAROVEL_ComboBoxHelperRenderEvent(render_Event);
			helper.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent(getCustom_Event);

			// Integer math gives 1.5 times the default item height, and the drop-down fits seven
			// items plus 3 pixels.
			ItemHeight = ItemHeight * 3 / 2;
			DropDownHeight = 7 * ItemHeight + 3;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		///   Fill necessary values into the combo box.
		/// </summary>
		public void Fill(
		)
		{
			// EndFill runs in finally, so it is reached even if adding an item throws.
			helper.BeginFill();

			try
			{
				// The clear entry is a 'B' item with the value nil, so it is drawn through the
				// bitmap path like any other shield.
				helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(true, 'B', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BRUSH_CLEAR, "nil"));
                helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom,
                    LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL + "...", "SYMBOL"));
			}
			finally
			{
				helper.EndFill();
			}
		}

		/// <summary>
		///   Current value in the form of string.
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
