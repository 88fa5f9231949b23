/*
 * Shows a borderless, topmost start window while the program loads and moves its bar one step per
 * UpdateProgress. The window and its labels sit in static fields shared by all methods, so only
 * one splash exists at a time. UpdateProgress does nothing until Show has run, and Close may be
 * called at any time, also twice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SplashScreen
{
	/// <summary>
	/// The start screen shown while the program loads: a title, a progress bar of progressMax steps
	/// and the current step's text. Each UpdateProgress moves the bar one step.
	/// </summary>
	public static class SplashScreenGateway
	{
		private static Form _form;
		private static Label _text;
		private static ProgressBar _progress;

		public static bool IsShown => _form != null && !_form.IsDisposed;

		public static void Show(string title, int progressMax, string progressText)
		{
			// Disposes any splash still open so that the fields point at the new one.
			Close();
			_form = new Form
			{
				FormBorderStyle = FormBorderStyle.None,
				StartPosition = FormStartPosition.CenterScreen,
				ClientSize = new Size(460, 150),
				ShowInTaskbar = false,
				TopMost = true,
				BackColor = Color.White,
				Text = title ?? TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.SplashScreen", "SplashTitle", "ValvaRia VX"),
			};
			var caption = new Label
			{
				Text = _form.Text,
				Font = new Font(FontFamily.GenericSansSerif, 18f, FontStyle.Bold),
				Dock = DockStyle.Top,
				Height = 60,
				TextAlign = ContentAlignment.MiddleCenter,
			};
			_text = new Label { Text = progressText, Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleCenter };
			// Maximum is at least 1, so a progressMax of 0 or less still gives a valid bar.
			_progress = new ProgressBar { Dock = DockStyle.Bottom, Height = 18, Minimum = 0, Maximum = Math.Max(1, progressMax) };
			_form.Controls.Add(_text);
			_form.Controls.Add(caption);
			_form.Controls.Add(_progress);
			_form.Show();
			_form.Refresh();
		}

		public static void UpdateProgress(string progressText, bool forceRepaint = false)
		{
			if (!IsShown)
				return;
			_text.Text = progressText;
			// The bar stops at Maximum, so further calls change only the text; with a maximum of
			// 3, a fourth call leaves Value at 3.
			if (_progress.Value < _progress.Maximum)
				_progress.Value++;
			if (forceRepaint)
				_form.Refresh();
		}

		public static void Close()
		{
			if (_form == null)
				return;
			if (!_form.IsDisposed)
			{
				_form.Close();
				_form.Dispose();
			}
			_form = null;
		}
	}
}
