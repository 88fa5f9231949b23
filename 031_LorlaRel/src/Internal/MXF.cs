/*
 * Button subclass, hidden from the toolbox, adding nothing but two constructor calls.
 */
using System.Windows.Forms;

namespace Internal
{
    [global::System.ComponentModel.ToolboxItem(false)]
    internal class MXF : global::System.Windows.Forms.Button
    {
        public MXF() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
    }
}
