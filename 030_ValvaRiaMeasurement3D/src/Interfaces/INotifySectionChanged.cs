/*
 * Event that carries the Section when the current section changes.
 */
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Interfaces
{
	public delegate void SectionChangedEventHandler(Section section);

	public interface INotifySectionChanged
	{
		event SectionChangedEventHandler SectionChanged;
	}
}
