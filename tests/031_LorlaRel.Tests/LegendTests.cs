using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // The legend control on a viewer window: it lists the window's layers, top layer first, and
  // unchecking one hides it in the map.
  public class LegendTests
  {
    [Fact]
    public void ListsLayersAndHidesOne()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      {
        wnd.Color = DRAROVEL_Color.White ;
        wnd.Add( ViewerWindowTests.Square( "bottom", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
        wnd.Add( ViewerWindowTests.Square( "top", 50, 0, 150, 100, DRAROVEL_Color.Red ) ) ;
        var legend = new DRAROVEL_ControlLegend { Dock = DockStyle.Left } ;
        form.Controls.Add( legend ) ;
        legend.GIS_Viewer = wnd ;

        Assert.Equal( new[] { "top", "bottom" }, legend.Layers.Select( l => l.Name ).ToArray() ) ;
        legend.ReverseOrder = true ;
        Assert.Equal( new[] { "bottom", "top" }, legend.Layers.Select( l => l.Name ).ToArray() ) ;

        // a layer added to the viewer shows up in the legend
        wnd.Add( ViewerWindowTests.Square( "third", 200, 0, 300, 100, DRAROVEL_Color.Green ) ) ;
        Assert.Equal( 3, legend.Layers.Count ) ;

        TreeNode top = legend.tree.Nodes.Cast<TreeNode>().First( n => n.Text == "top" ) ;
        Assert.True( top.Checked ) ;
        top.Checked = false ;
        Assert.False( wnd.Get( "top" ).Active ) ;
        Assert.True( wnd.Get( "bottom" ).Active ) ;
      }
    }
  }
}
