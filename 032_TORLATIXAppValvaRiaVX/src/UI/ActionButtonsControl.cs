/*
 * Keeps its buttons in a dictionary by key, and each button's click raises ActionClicked with that
 * key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI
{
	/// <summary>A row of command buttons, each known by its key; a click tells the key through ActionClicked.</summary>
	public class ActionButtonsControl : FlowLayoutPanel
	{
		private readonly Dictionary<string, Button> _buttons = new Dictionary<string, Button>();

		public event EventHandler<string> ActionClicked;

		public ActionButtonsControl()
		{
			WrapContents = true;
			AutoSize = false;
		}

		/// <summary>
		/// An unknown key throws KeyNotFoundException; check it with Contains first.
		/// </summary>
		public Button this[string key] => _buttons[key];

		public bool Contains(string key) => _buttons.ContainsKey(key);

		public Button AddButton(string key, string text, Image image = null)
		{
			var button = new Button
			{
				Name = key,
				Text = text,
				Image = image,
				AutoSize = true,
				TextImageRelation = TextImageRelation.ImageBeforeText,
			};
			// The lambda captures this call's key, so each button reports its own.
			button.Click += (s, e) => ActionClicked?.Invoke(this, key);
			// A duplicate key throws here, before the button is added to Controls, so no unlisted
			// button appears.
			_buttons.Add(key, button);
			Controls.Add(button);
			return button;
		}
	}
}
