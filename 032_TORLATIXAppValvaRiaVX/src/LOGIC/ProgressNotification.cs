using System;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC;

/// <summary>
/// One long piece of work's progress (a copy, an import) between a minimum and a maximum: its
/// start, steps and end are written to the log and handed to the subscribers of Progressed.
/// (TORLATIX.Core.ProgressNotification holds the program's one-line notifications.)
/// </summary>
public class ProgressNotification
{
	private readonly int _minimum;
	private readonly int _maximum;

	public ProgressNotification(int minimum, int maximum)
	{
		_minimum = minimum;
		_maximum = maximum;
	}

	/// <summary>Raised at every start, step and end: the work, its value (between its minimum and maximum), its text and whether it ended.</summary>
	public static event Action<ProgressNotification, float, string, bool> Progressed;

	/// <summary>The last value reported.</summary>
	public float Value { get; private set; }

	/// <summary>Whether the work runs (started and not ended).</summary>
	public bool IsRunning { get; private set; }

	public void ProgressStart(float value, string text)
	{
		IsRunning = true;
		Logger.Get("ProgressNotification").Info(text);
		Report(value, text);
	}

	public void ProgressStep(float value, string text) => Report(value, text);

	public void ProgressEnd()
	{
		IsRunning = false;
		Value = _maximum;
		Progressed?.Invoke(this, Value, null, true);
	}

	private void Report(float value, string text)
	{
		Value = Math.Max(_minimum, Math.Min(_maximum, value));
		Progressed?.Invoke(this, Value, text, false);
	}
}
