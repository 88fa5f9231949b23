/*
 * Groups the inspector, the element being shown and two integer fields into a struct that
 * ShowElement passes by reference to its row-building calls, with helpers that scale pixels by DPI
 * and add a label.
 */
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms;

//--------------------------------------------------------------------------
public partial class T_TemplateObjectInspector
{
  internal struct ElementContext {
    public T_TemplateObjectInspector tx;
    public int rc_left;
    public int t;
    public DRAROVEL_PrintLayoutElement _element;
  }

  /// <summary>
  /// Scales against 96 DPI; at 144 DPI, 90 becomes 90 * 144 / 96 = 135.
  /// </summary>
  internal static int ScaleContextValue( ref T_TemplateObjectInspector.ElementContext a, int _value )
  {
    System.Drawing.Graphics g = a.tx.CreateGraphics();
    int res = (int)LorlaRel.RTL.__Global.RoundS( _value * g.DpiX / 96 );
    g.Dispose();
    return res;
  }

  internal static System.Windows.Forms.Label AddLabel( ref T_TemplateObjectInspector.ElementContext a, string _name, string _label )
  {
    System.Windows.Forms.Label res = new System.Windows.Forms.Label();
    a.tx.Controls.Add( res );
    res.Name = "lbl"+_name;
    res.Text = _label;
    res.Size = res.PreferredSize;
    __Global.PlaceControl( a.tx.RightToLeft,  null,  res, 0, a.rc_left - 4 );

    return res;
  }
}
