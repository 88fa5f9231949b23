/*
 * Builds the set of page controls for a legend form and keeps them in an ordered list, choosing
 * the set by the layer kind that the form's LayerInfo reports. The constructor runs exactly one
 * Build method. Each builder creates a page, adds it to form.pnlPages, fills, hides and names it,
 * then appends it to pages. Callers then use Count and the indexer, load pages with ReadFirst or
 * ReadAll, save them with WriteAll, and look one up by class name with FindPage.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;

namespace Internal
{
#pragma warning disable SA1649, SA1402, SA1600
    internal class NXN
    {
#pragma warning restore SA1649, SA1402, SA1600

        /// <summary>
        /// Owning form: its pnlPages hosts every page, and its LayerInfo and ctlSize are read and
        /// set while pages are built.
        /// </summary>
        private DRAROVEL_ControlLegendForm form;

        /// <summary>
        /// Pages in creation order. Every builder adds a page named "pnlSection" first, so index 0
        /// is always that page and the list is never empty after construction.
        /// </summary>
        private LorlaRel.RTL.TObjectList<VX6> pages;
        internal int GetCount()
        {
            int count = pages.Count;
            return count;
        }

        internal VX6 GetPage(int index)
        {
            VX6 page = pages[index];
            return page;
        }

        /// <summary>
        /// The four context structs have the same fields and differ only in type, so each one
        /// selects its own AddPage overload.
        /// </summary>
        internal struct VectorPages
        {
            public Panel prnt;
            public VX6 pnl;
        }

        internal struct PixelPages
        {
            public Panel prnt;
            public VX6 pnl;
        }

        internal struct GridPages
        {
            public Panel prnt;
            public VX6 pnl;
        }

        internal struct DefaultPages
        {
            public Panel prnt;
            public VX6 pnl;
        }

        /// <summary>
        /// Adds the page to the parent's Controls, then moves it to child index 0. The newest page
        /// is therefore at the front of the parent's child order, which is the reverse of its
        /// position in the pages list.
        /// </summary>
        internal static void AddPage(ref VectorPages ctx)
        {
            ctx.prnt.Controls.Add(ctx.pnl);
            ctx.prnt.Controls.SetChildIndex(ctx.pnl, 0);
        }

        internal static void AddPage(ref PixelPages ctx)
        {
            ctx.prnt.Controls.Add(ctx.pnl);
            ctx.prnt.Controls.SetChildIndex(ctx.pnl, 0);
        }

        internal static void AddPage(ref GridPages ctx)
        {
            ctx.prnt.Controls.Add(ctx.pnl);
            ctx.prnt.Controls.SetChildIndex(ctx.pnl, 0);
        }

        internal static void AddPage(ref DefaultPages ctx)
        {
            ctx.prnt.Controls.Add(ctx.pnl);
            ctx.prnt.Controls.SetChildIndex(ctx.pnl, 0);
        }

        public void BuildVectorPages()
        {
            VectorPages ctx;
            ctx = new VectorPages();

            // Re-enables ctlSize, which the constructor disabled just before calling this method.
            form.ctlSize.Enabled = true;
            // Left and Top are set to 0 before the page is added. After it is added, Dock Fill
            // stretches it over pnlPages and Visible false hides it.
            ctx.prnt = form.pnlPages;
            ctx.pnl = new Smn(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlSection";
            pages.Add(ctx.pnl);

            ctx.pnl = new CmT(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlRenderer";
            pages.Add(ctx.pnl);


            // The middle pages depend on the layer's flags. A layer with only HasLine gets
            // Section, Renderer, Line, Label, Chart and 3D, which is 6 pages. A layer with all
            // three flags gets 8 pages.
            if (form.LayerInfo.HasMarker)
            {
                ctx.pnl = new imY(form);
                ctx.pnl.Left = 0;
                ctx.pnl.Top = 0;
                AddPage(ref ctx);
                ctx.pnl.Dock = DockStyle.Fill;
                ctx.pnl.Visible = false;
                ctx.pnl.Name = "pnlMarker";
                pages.Add(ctx.pnl);
            }
            
            if (form.LayerInfo.HasLine)
            {
                ctx.pnl = new imc(form);
                ctx.pnl.Left = 0;
                ctx.pnl.Top = 0;
                AddPage(ref ctx);
                ctx.pnl.Dock = DockStyle.Fill;
                ctx.pnl.Visible = false;
                ctx.pnl.Name = "pnlLine";
                pages.Add(ctx.pnl);
            }

            if (form.LayerInfo.HasArea)
            {
                ctx.pnl = new jmt(form);
                ctx.pnl.Left = 0;
                ctx.pnl.Top = 0;
                AddPage(ref ctx);
                ctx.pnl.Dock = DockStyle.Fill;
                ctx.pnl.Visible = false;
                ctx.pnl.Name = "pnlArea";
                pages.Add(ctx.pnl);
            }           
            
            ctx.pnl = new qmO(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlLabel";
            pages.Add(ctx.pnl);
            
            ctx.pnl = new Cm8(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlChart";
            pages.Add(ctx.pnl);

            ctx.pnl = new RmI(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnl3D";
            pages.Add(ctx.pnl);
        }

        public void BuildPixelPages()
        {
            PixelPages ctx;
            ctx = new PixelPages();
            ctx.prnt = form.pnlPages;
            ctx.pnl = new gmq(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlSection";
            pages.Add(ctx.pnl);

            ctx.pnl = new Imo(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlPixel";
            pages.Add(ctx.pnl);

            ctx.pnl = new RmI(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnl3D";
            pages.Add(ctx.pnl);
        }

        public void BuildGridPages()
        {
            GridPages ctx;
            ctx = new GridPages();
            // ctlSize is enabled only when the height range is non-empty. MinHeight 10 with
            // MaxHeight 10 disables it, while 0 with 100 enables it.
            if ((form.LayerInfo.Layer as DRAROVEL_LayerPixel).MinHeight >= (form.LayerInfo.Layer as DRAROVEL_LayerPixel).MaxHeight)
                form.ctlSize.Enabled = false
            ;
            else form.ctlSize.Enabled = true;
            ctx.prnt = form.pnlPages;
            ctx.pnl = new gmq(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlSection";
            pages.Add(ctx.pnl);

            ctx.pnl = new Umj(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlGrid";
            pages.Add(ctx.pnl);

            ctx.pnl = new RmI(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnl3D";
            pages.Add(ctx.pnl);
        }

        /// <summary>
        /// The fallback set holds only the section page.
        /// </summary>
        public void BuildDefaultPages()
        {
            DefaultPages ctx;
            ctx = new DefaultPages();
            ctx.prnt = form.pnlPages;
            ctx.pnl = new gmq(form);
            ctx.pnl.Left = 0;
            ctx.pnl.Top = 0;
            AddPage(ref ctx);
            ctx.pnl.Dock = DockStyle.Fill;
            ctx.pnl.Visible = false;
            ctx.pnl.Name = "pnlSection";
            pages.Add(ctx.pnl);
        }
        
        /// <summary>
        /// ctlSize is disabled first, so only the vector path and the grid path with differing
        /// heights leave it enabled. IsVector is tested first, so it wins if several flags are set.
        /// </summary>
        public NXN(DRAROVEL_ControlLegendForm prnt)
        {
            form = prnt;
            pages = new TObjectList<VX6>();

            form.ctlSize.Enabled = false;
            if (form.LayerInfo.IsVector)
                BuildVectorPages()
            ;
            else if (form.LayerInfo.IsGrid)
                BuildGridPages()
            ;
            else if (form.LayerInfo.IsPixel)
                BuildPixelPages()
            ;
            else BuildDefaultPages();
        }
 
        /// <summary>
        /// Count comes from the pages list through GetCount and does not change after construction.
        /// </summary>
        public int Count
        {
            get { return GetCount(); }
            }
            
        /// <summary>
        /// IndexerName renames the compiled indexer to "Panel" for other .NET languages, while C#
        /// callers still use this[index].
        /// </summary>
        [IndexerName("Panel")]
        public VX6 this[int Index]
            { get { return GetPage(Index); } }

        /// <summary>
        /// Reads only the section page at index 0, which every builder creates.
        /// </summary>
        public void ReadFirst()
        {
            pages[0].Read();
        }

        public void ReadAll()
        {
            // The condition i <= Count - 1 is the same as i < Count, so each page is read once in
            // creation order.
            for (int i = 0; i <= this.Count - 1; i++)
                pages[i].Read()
            ;
        }

        public void WriteAll() {
            // Writes the pages back in the same creation order that ReadAll uses.
            for (int i = 0; i <= this.Count - 1; i++)
                pages[i].Write()
            ;
        }

        /// <summary>
        /// Scans the pages linearly and returns the first one whose PageClassName equals clsName,
        /// using ordinal string equality. If no page matches, it returns null.
        /// </summary>
        public VX6 FindPage(String clsName)
        {
            VX6 result = null;
            for (int i = 0; i <= this.Count - 1; i++) {
                if (pages[i].PageClassName() == clsName) {
                    result = pages[i];
                    break;
                }
            }
            return result;
        }
    }
}
