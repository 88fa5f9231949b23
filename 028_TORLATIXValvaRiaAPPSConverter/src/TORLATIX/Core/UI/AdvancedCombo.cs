using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
  /// <summary>
  /// A drop-down list that draws its entries itself (optionally with an image from ImageList)
  /// and gives the value of the selected entry by ValueMember, with or without a binding context.
  /// </summary>
  public class AdvancedCombo : ComboBox
  {
    public ImageList ImageList { get; set; }

    /// <summary>Text of the selected entry; setting it selects the first entry with that text.</summary>
    [DefaultValue("")]
    public string SelectedDisplay
    {
      get { return SelectedItem == null ? string.Empty : GetItemText(SelectedItem); }
      set
      {
        for (int i = 0; i < Items.Count; i++)
        {
          if (GetItemText(Items[i]) == value)
          {
            SelectedIndex = i;
            return;
          }
        }
      }
    }

    /// <summary>True while the text is being brought in line with the selection.</summary>
    [DefaultValue(false)]
    public bool TextSyncInProgress { get; set; }

    /// <summary>The ValueMember value of the selected entry (the entry itself without ValueMember); null without selection.</summary>
    public new object SelectedValue
    {
      get { return SelectedItem == null ? null : ValueOf(SelectedItem); }
      set
      {
        int index = IndexOfValue(value);
        if (index >= 0)
          SelectedIndex = index;
      }
    }

    /// <summary>Selects the entry with the value, else the first entry.</summary>
    public void GotoValueOrFirst(object value)
    {
      int index = IndexOfValue(value);
      if (index < 0 && Items.Count > 0)
        index = 0;
      if (index >= 0)
        SelectedIndex = index;
    }

    private int IndexOfValue(object value)
    {
      for (int i = 0; i < Items.Count; i++)
      {
        if (Equals(ValueOf(Items[i]), value))
          return i;
      }
      return -1;
    }

    private object ValueOf(object item)
    {
      if (string.IsNullOrEmpty(ValueMember))
        return item;
      PropertyDescriptor property = TypeDescriptor.GetProperties(item)[ValueMember];
      return property == null ? item : property.GetValue(item);
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      e.DrawBackground();
      if (e.Index >= 0 && e.Index < Items.Count)
      {
        Rectangle bounds = e.Bounds;
        if (ImageList != null && e.Index < ImageList.Images.Count)
        {
          ImageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
          bounds = new Rectangle(bounds.Left + ImageList.ImageSize.Width + 2, bounds.Top, bounds.Width - ImageList.ImageSize.Width - 2, bounds.Height);
        }
        TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
      }
      e.DrawFocusRectangle();
      base.OnDrawItem(e);
    }
  }
}
