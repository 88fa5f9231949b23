/*
 * Keeps participant values copied in one participant control in a static store, so any control can
 * paste them. Set replaces the whole content and raises ItemChanged, which lets every subscriber
 * refresh its buttons. Get returns the stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant
{
  public sealed class ParticipantClipboardItem
  {
    public ParticipantClipboardItem(IDictionary<string, object> values)
    {
      Values = new Dictionary<string, object>(values);
    }

    public IReadOnlyDictionary<string, object> Values { get; }
  }

  public static class ParticipantClipboard
  {
    private static IReadOnlyList<ParticipantClipboardItem> _items = new List<ParticipantClipboardItem>();

    public static event EventHandler ItemChanged;

    public static bool HasItem => _items.Count > 0;

    public static void Set(IEnumerable<IDictionary<string, object>> itemsValues)
    {
      // A null argument gives an empty list, and null or empty value sets are dropped. In either
      // case HasItem can turn false, and the event still fires.
      _items = itemsValues?
                 .Where(values => values != null && values.Any())
                 .Select(values => new ParticipantClipboardItem(values))
                 .ToList() ?? new List<ParticipantClipboardItem>();

      ItemChanged?.Invoke(null, EventArgs.Empty);
    }

    public static IReadOnlyList<ParticipantClipboardItem> Get()
    {
      return _items;
    }
  }
}
