/*
 * Event data for a section change, carrying the startup settings sent with that notification.
 */
namespace ValvaRia.Spirallo2.Providers.Interfaces;

using System;
using ValvaRia.Spirallo2.Models;

public sealed class SectionChangedEventArgs : EventArgs {
	public SpiralloStartupSettings StartupSettings { get; }

	public SectionChangedEventArgs(SpiralloStartupSettings startupSettings) {
		StartupSettings = startupSettings;
	}
}
