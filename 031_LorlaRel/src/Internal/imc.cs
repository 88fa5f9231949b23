/*
 * Builds and drives a WinForms settings page for the line part of a legend: a "line" group, an
 * "outline" group below it and a show-legend check box below that, each laid out in rows and in
 * columns that follow the page's right-to-left setting. Read copies the text values of
 * mvc.ParamsLine into the combo boxes, and Write copies them back. Combo box changes go to mvc.
 * mvc reports back through doCallback, which writes, refreshes the preview and enables or disables
 * controls by the current symbol or bitmap. init must run before any other member because it
 * creates mvc and every control.
 */
#pragma warning disable // disable all warnings

using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Thread = System.Threading.Thread;
using LorlaRel.NDK;

namespace Internal
{
   /// <summary>
   /// Worker class. Internal use only.
   /// </summary>
   internal class imc
       : VX6
   {
         /// <summary>
         /// Codes compared with e.Code in doCallback: 60 calls doSettingsChange, 100 refreshes both
         /// groups' enabled state, and 130 refreshes only the outline group.
         /// </summary>
         private const int CALLBACK_SETTINGS_CHANGE = 60;
         private const int CALLBACK_LINE_CHANGE = 100;
         private const int CALLBACK_LINE_OUTLINE_CHANGE = 130;

         /// <summary>
         /// Set in init from G9vN.v9X0.Line and used by every handler, by Read, Write and the
         /// preview methods; it is null until init has run.
         /// </summary>
         private LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_Line mvc ;
         /// <summary>
         /// All controls below are created in initLineGroup, initOutlineGroup or initShowLegend, so
         /// they are null before init.
         /// </summary>
         private System.Windows.Forms.CheckBox chkShowLegend ;
         private System.Windows.Forms.GroupBox gpbLine ;
         private System.Windows.Forms.GroupBox gpbOutline ;
         private System.Windows.Forms.Label lblStyle ;
         private LorlaRel.NDK.WinForms.DRAROVEL_PenStyleComboBox cmbStyle ;
         private System.Windows.Forms.Label lblColor ;
         private LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox cmbColor ;
         private System.Windows.Forms.Label lblWidth ;
         private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbWidth ;
         private System.Windows.Forms.Label lblPattern ;
         private LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox cmbPattern ;
         private System.Windows.Forms.Label lblSymbolGap ;
         private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbSymbolGap ;
         private System.Windows.Forms.Label lblSymbolRotate ;
         private LorlaRel.NDK.WinForms.DRAROVEL_RotationComboBox cmbSymbolRotate ;
         private System.Windows.Forms.Label lblOutlineStyle ;
         private LorlaRel.NDK.WinForms.DRAROVEL_PenStyleComboBox cmbOutlineStyle ;
         private System.Windows.Forms.Label lblOutlineColor ;
         private LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox cmbOutlineColor ;
         private System.Windows.Forms.Label lblOutlineWidth ;
         private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbOutlineWidth ;
         private System.Windows.Forms.Label lblOutlinePattern ;
         private LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox cmbOutlinePattern ;
         private System.Windows.Forms.Label lblSmartSize ;
         private LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox cmbSmartSize ;

         /// <inheritdoc/>
         protected internal override bool fget_HasPreview()
         {
             bool result;
            // Gives the answer of mvc.HasPreview unchanged.
            result = mvc.HasPreview;
            return result;
         }
         internal void initShowLegend (
            
         )
         {
        // Alias used for the page-level calls Panel and B9Yw.
        imc page = this;
// Read once and passed to every PlaceControl call and to the anchor choice, so all controls of
// this check box follow the same direction.
System.Windows.Forms.RightToLeft rightToLeft = G9vN.RightToLeft;
           chkShowLegend = new System.Windows.Forms.CheckBox(); 
page.Panel.Controls.Add( chkShowLegend ); 
// Needs gpbOutline to exist and have its final height, so initOutlineGroup must run first; the box
// sits B9Yw(8) below the outline group.
chkShowLegend.Top = gpbOutline.Top + gpbOutline.Height + page.B9Yw(
8); 
chkShowLegend.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND ); 
// PreferredSize fixes the height from the localized text; PlaceControl then gets an offset of
// B9Yw(16) and a width of B9Yw(182) together with the direction flag.
chkShowLegend.Size = chkShowLegend.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, chkShowLegend ,
page.B9Yw(
16),
page.B9Yw(
182)
); 
// Anchors to the top and to the right edge in right-to-left mode or the left edge otherwise, so
// panel resizing keeps the box on the side it was placed from.
if (rightToLeft == RightToLeft.Yes)
chkShowLegend.Anchor = ((AnchorStyles)(AnchorStyles.Right | AnchorStyles.Top)); 
else 
chkShowLegend.Anchor = ((AnchorStyles.Left | AnchorStyles.Top)); 
         }

         /// <summary>
         /// Lays out three rows of label-plus-combo pairs in columns at offsets B9Yw(16), B9Yw(136)
         /// and B9Yw(256), each combo B9Yw(107) wide, then shrinks the group to the height used.
         /// </summary>
         internal void initLineGroup (
            
         )
         {
         // top is the running vertical position inside the group; each row adds the height of a
         // control plus a gap.
         imc page = this;
         int top ;
System.Windows.Forms.RightToLeft rightToLeft = G9vN.RightToLeft;
           gpbLine = new System.Windows.Forms.GroupBox();page.Panel.Controls.Add( gpbLine );
// The group sits B9Yw(4) below the panel top; the B9Yw(512) height is only provisional and is
// replaced by the accumulated top at the end.
gpbLine.Top = page.B9Yw(
4);
gpbLine.Height = page.B9Yw(
512);LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, gpbLine ,
page.B9Yw(
8),
page.B9Yw(
380)
);
if (rightToLeft == RightToLeft.Yes)
gpbLine.Anchor = ((AnchorStyles)(AnchorStyles.Right | AnchorStyles.Top));
else
gpbLine.Anchor = ((AnchorStyles.Left | AnchorStyles.Top));
gpbLine.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_TAB_LINE );
           lblStyle = new System.Windows.Forms.Label();
           lblColor = new System.Windows.Forms.Label();
           lblPattern = new System.Windows.Forms.Label();
           cmbStyle = new LorlaRel.NDK.WinForms.DRAROVEL_PenStyleComboBox();
           cmbColor = new LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox();
           cmbPattern = new LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox();
           lblWidth = new System.Windows.Forms.Label();
           lblSymbolGap = new System.Windows.Forms.Label();
           lblSymbolRotate = new System.Windows.Forms.Label();
           cmbWidth = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
           cmbSymbolGap = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
           cmbSymbolRotate = new LorlaRel.NDK.WinForms.DRAROVEL_RotationComboBox();
           lblSmartSize = new System.Windows.Forms.Label();
           cmbSmartSize = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
// Layout is suspended while the fourteen children are added and positioned; ResumeLayout(false)
// later resumes without forcing an immediate layout pass.
gpbLine.SuspendLayout();
gpbLine.Controls.Add( lblStyle ); 
gpbLine.Controls.Add( lblColor ); 
gpbLine.Controls.Add( lblPattern ); 
gpbLine.Controls.Add( cmbStyle ); 
gpbLine.Controls.Add( cmbColor ); 
gpbLine.Controls.Add( cmbPattern ); 
gpbLine.Controls.Add( lblWidth ); 
gpbLine.Controls.Add( lblSymbolGap ); 
gpbLine.Controls.Add( lblSymbolRotate ); 
gpbLine.Controls.Add( cmbWidth ); 
gpbLine.Controls.Add( cmbSymbolGap ); 
gpbLine.Controls.Add( cmbSymbolRotate ); 
gpbLine.Controls.Add( lblSmartSize ); 
gpbLine.Controls.Add( cmbSmartSize );
           // First label row starts B9Yw(24) below the group's top, leaving room for the group
           // caption.
           top = page.B9Yw(
24);
lblStyle.Top = top;
lblStyle.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_STYLE );
lblStyle.Size = lblStyle.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblStyle ,
page.B9Yw(
16),
lblStyle.Width
);
lblColor.Top = top;
lblColor.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_COLOR );
lblColor.Size = lblColor.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblColor ,
page.B9Yw(
136),
lblColor.Width
);
lblPattern.Top = top;
lblPattern.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_PATTERN );
lblPattern.Size = lblPattern.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblPattern ,
page.B9Yw(
256),
lblPattern.Width
);
           // Combo row begins B9Yw(2) below the label row, measured from lblStyle's height because
           // all three labels share one top.
           top = top + lblStyle.Height + page.B9Yw(
2);
cmbStyle.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbStyle ,
page.B9Yw(
16),
page.B9Yw(
107)
);cmbStyle.Fill( true);
// Style and pattern share doPatternChange and the Y9Ya custom handler, but style draws its items
// with d9Yq and pattern with O9YW.
cmbStyle.SelectedIndexChanged += new System.EventHandler( doPatternChange );
cmbStyle.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( Y9Ya );
cmbStyle.GetBitmapEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent( d9Yq );
cmbColor.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbColor ,
page.B9Yw(
136),
page.B9Yw(
107)
);cmbColor.Fill( true, true);
// Color changes go through the general doControlChange path, and its custom entry is handled by
// Y9YS.
cmbColor.SelectedIndexChanged += new System.EventHandler( doControlChange );
cmbColor.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( Y9YS );
cmbPattern.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbPattern ,
page.B9Yw(
256),
page.B9Yw(
107)
);cmbPattern.Fill( true);
cmbPattern.SelectedIndexChanged += new System.EventHandler( doPatternChange );
cmbPattern.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( Y9Ya );
cmbPattern.GetBitmapEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent( O9YW );
// Next label row starts B9Yw(16) below the combo row.
top = top + cmbPattern.Height + page.B9Yw(
16);
lblWidth.Top = top;
lblWidth.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_WIDTH );
lblWidth.Size = lblWidth.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblWidth ,
page.B9Yw(
16),
lblWidth.Width
);
lblSymbolGap.Top = top;
lblSymbolGap.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_SYMBOLGAP );
lblSymbolGap.Size = lblSymbolGap.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblSymbolGap ,
page.B9Yw(
136),
lblSymbolGap.Width
);
lblSymbolRotate.Top = top;
lblSymbolRotate.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE );
lblSymbolRotate.Size = lblSymbolRotate.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblSymbolRotate ,
page.B9Yw(
256),
lblSymbolRotate.Width
);
           // Combo row height is taken from lblSymbolRotate, which shares its top with the other
           // two labels in this row.
           top = top + lblSymbolRotate.Height + page.B9Yw(
2);
cmbWidth.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbWidth ,
page.B9Yw(
16),
page.B9Yw(
107)
);cmbWidth.Fill( false, true, true, true);
// Width, symbol gap and smart size all use O9Ys for custom entries but call Fill with different
// flag sets; width uses the same flags as the outline width combo.
cmbWidth.SelectedIndexChanged += new System.EventHandler( doControlChange );
cmbWidth.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( O9Ys );
cmbSymbolGap.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbSymbolGap ,
page.B9Yw(
136),
page.B9Yw(
107)
);cmbSymbolGap.Fill( false, false, false, false);
cmbSymbolGap.SelectedIndexChanged += new System.EventHandler( doControlChange );
cmbSymbolGap.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( O9Ys );
cmbSymbolRotate.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbSymbolRotate ,
page.B9Yw(
256),
page.B9Yw(
107)
);cmbSymbolRotate.Fill( true);
cmbSymbolRotate.SelectedIndexChanged += new System.EventHandler( doControlChange );
// Rotation has its own custom handler J9Ye.
cmbSymbolRotate.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( J9Ye );
top = top + cmbSymbolRotate.Height + page.B9Yw(
16);
lblSmartSize.Top = top;
lblSmartSize.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_SMART_SIZE );
lblSmartSize.Size = lblSmartSize.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblSmartSize ,
page.B9Yw(
16),
lblSmartSize.Width
);
           // Smart size occupies a row of its own in the first column only.
           top = top + lblSmartSize.Height + page.B9Yw(
2);
cmbSmartSize.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbSmartSize ,
page.B9Yw(
16),
page.B9Yw(
107)
);cmbSmartSize.Fill( false, false, true, false);
// Two handlers on one event run in subscription order: mvc.DoSmartSizeFieldChange first, then
// mvc.DoControlChange.
cmbSmartSize.SelectedIndexChanged += new System.EventHandler( doSmartSizeChange );
cmbSmartSize.SelectedIndexChanged += new System.EventHandler( doControlChange );
cmbSmartSize.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( O9Ys );
gpbLine.ResumeLayout(false);
top = top + cmbSmartSize.Height + page.B9Yw(
16);
// The group ends B9Yw(16) below the smart-size combo. For example, top = B9Yw(24) + label height +
// B9Yw(2) + combo height + B9Yw(16) for each of the first two rows, then the smart-size label and
// combo are added on top of that.
gpbLine.Height = top;
         }

         /// <summary>
         /// Builds the outline group with the same column scheme but only two rows:
         /// style/color/pattern, then width alone.
         /// </summary>
         internal void initOutlineGroup (
            
         )
         {
         imc page = this;
         int top ;
System.Windows.Forms.RightToLeft rightToLeft = G9vN.RightToLeft;
           gpbOutline = new System.Windows.Forms.GroupBox();page.Panel.Controls.Add( gpbOutline );
// Depends on gpbLine already being built and sized, so initLineGroup must run first; the outline
// group starts B9Yw(8) below it.
gpbOutline.Top = gpbLine.Top + gpbLine.Height + page.B9Yw(
8);
gpbOutline.Height = page.B9Yw(
512);LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, gpbOutline ,
page.B9Yw(
8),
page.B9Yw(
380)
);
if (rightToLeft == RightToLeft.Yes)
gpbOutline.Anchor = ((AnchorStyles)(AnchorStyles.Right | AnchorStyles.Top));
else
gpbOutline.Anchor = ((AnchorStyles.Left | AnchorStyles.Top));
gpbOutline.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_TAB_OUTLINE );
           lblOutlineStyle = new System.Windows.Forms.Label();
           lblOutlineColor = new System.Windows.Forms.Label();
           lblOutlinePattern = new System.Windows.Forms.Label();
           cmbOutlineStyle = new LorlaRel.NDK.WinForms.DRAROVEL_PenStyleComboBox();
           cmbOutlineColor = new LorlaRel.NDK.WinForms.DRAROVEL_ColorComboBox();
           cmbOutlinePattern = new LorlaRel.NDK.WinForms.DRAROVEL_PatternComboBox();
           lblOutlineWidth = new System.Windows.Forms.Label();
           cmbOutlineWidth = new LorlaRel.NDK.WinForms.DRAROVEL_SizeComboBox();
gpbOutline.SuspendLayout();
gpbOutline.Controls.Add( lblOutlineStyle ); 
gpbOutline.Controls.Add( lblOutlineColor ); 
gpbOutline.Controls.Add( lblOutlinePattern ); 
gpbOutline.Controls.Add( cmbOutlineStyle ); 
gpbOutline.Controls.Add( cmbOutlineColor ); 
gpbOutline.Controls.Add( cmbOutlinePattern ); 
gpbOutline.Controls.Add( lblOutlineWidth ); 
gpbOutline.Controls.Add( cmbOutlineWidth );
           // Same B9Yw(24) caption margin as the line group.
           top = page.B9Yw(
24);
lblOutlineStyle.Top = top;
lblOutlineStyle.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_STYLE );
lblOutlineStyle.Size = lblOutlineStyle.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblOutlineStyle ,
page.B9Yw(
16),
lblOutlineStyle.Width
);
lblOutlineColor.Top = top;
lblOutlineColor.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_COLOR );
lblOutlineColor.Size = lblOutlineColor.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblOutlineColor ,
page.B9Yw(
136),
lblOutlineColor.Width
);
lblOutlinePattern.Top = top;
lblOutlinePattern.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_PATTERN );
lblOutlinePattern.Size = lblOutlinePattern.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblOutlinePattern ,
page.B9Yw(
256),
lblOutlinePattern.Width
);
           top = top + lblOutlineStyle.Height + page.B9Yw(
2);
// Unlike the line group, outline style and pattern are filled with Fill(false).
cmbOutlineStyle.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbOutlineStyle ,
page.B9Yw(
16),
page.B9Yw(
107)
);cmbOutlineStyle.Fill( false);
// Outline style and pattern go to doOutlinePatternChange (mvc.DoOPatternChange) rather than
// doPatternChange, but reuse the same custom and bitmap handlers as the line combos.
cmbOutlineStyle.SelectedIndexChanged += new System.EventHandler( doOutlinePatternChange );
cmbOutlineStyle.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( Y9Ya );
cmbOutlineStyle.GetBitmapEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent( d9Yq );
cmbOutlineColor.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbOutlineColor ,
page.B9Yw(
136),
page.B9Yw(
107)
);cmbOutlineColor.Fill( true, true);
cmbOutlineColor.SelectedIndexChanged += new System.EventHandler( doControlChange );
cmbOutlineColor.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( Y9YS );
cmbOutlinePattern.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbOutlinePattern ,
page.B9Yw(
256),
page.B9Yw(
107)
);cmbOutlinePattern.Fill( false);
cmbOutlinePattern.SelectedIndexChanged += new System.EventHandler( doOutlinePatternChange );
cmbOutlinePattern.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( Y9Ya );
cmbOutlinePattern.GetBitmapEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperGetBitmapEvent( O9YW );
top = top + cmbOutlinePattern.Height + page.B9Yw(
16);
lblOutlineWidth.Top = top;
lblOutlineWidth.Text = __Global._rsrc( __Global.GIS_RS_LEGEND_PRM_WIDTH );
lblOutlineWidth.Size = lblOutlineWidth.PreferredSize;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, lblOutlineWidth ,
page.B9Yw(
16),
lblOutlineWidth.Width
);
           // Only one label in this row, so its own height sets the gap to the width combo.
           top = top + lblOutlineWidth.Height + page.B9Yw(
2);
cmbOutlineWidth.Top = top;LorlaRel.NDK.WinForms.__Global.PlaceControl(
rightToLeft, null, cmbOutlineWidth ,
page.B9Yw(
16),
page.B9Yw(
107)
);cmbOutlineWidth.Fill( false, true, true, true);
cmbOutlineWidth.SelectedIndexChanged += new System.EventHandler( doControlChange );
cmbOutlineWidth.CustomEvent += new LorlaRel.NDK.WinForms.DRAROVEL_ComboBoxHelperCustomEvent( O9Ys );
gpbOutline.ResumeLayout(false);
top = top + cmbOutlineWidth.Height + page.B9Yw(
16);
// Final height is the accumulated top, which then positions the show-legend check box.
gpbOutline.Height = top;
         }

         /// <inheritdoc/>
         protected internal override void init (
            
         )
         {
             // Order matters: base.init runs first, mvc and its Callback are set before any
             // control exists, and the groups are built top to bottom because each one's top comes
             // from the one above.
             imc page = this;
             base.init();
           // Passes the localized line-page caption to S9Y4.
           page.S9Y4( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_LINE ) ); 
           mvc = G9vN.v9X0.Line;
           // Routes every mvc notification to doCallback on this page.
           mvc.Callback = doCallback;
           page.initLineGroup();
           page.initOutlineGroup();
           page.initShowLegend();

         }

         /// <inheritdoc/>
         public override void Read (
            
         )
         {
             imc page = this;
             // R9Yx and f9YM bracket the whole load; the finally block makes sure f9YM runs even
             // if an assignment or mvc call throws.
             page.R9Yx();
             try {
                 // Each combo takes the text form of its setting, so a value that is not one of
                 // the listed items still arrives as its text.
                 chkShowLegend.Checked = mvc.ParamsLine.ShowLegend;
                 cmbStyle.Value = mvc.ParamsLine.StyleAsText;
                 cmbWidth.Value = mvc.ParamsLine.WidthAsText;
                 cmbColor.Value = mvc.ParamsLine.ColorAsText;
                 cmbPattern.Value = mvc.ParamsLine.PatternAsText;
                 cmbSymbolGap.Value = mvc.ParamsLine.SymbolGapAsText;
                 cmbSymbolRotate.Value = mvc.ParamsLine.SymbolRotateAsText;
                 cmbOutlineStyle.Value = mvc.ParamsLine.OutlineStyleAsText;
                 cmbOutlineWidth.Value = mvc.ParamsLine.OutlineWidthAsText;
                 cmbOutlineColor.Value = mvc.ParamsLine.OutlineColorAsText;
                 cmbOutlinePattern.Value = mvc.ParamsLine.OutlinePatternAsText;
                 cmbSmartSize.Value = mvc.ParamsLine.SmartSizeAsText;
                 // After all values are loaded, mvc is asked to reapply its pattern,
                 // outline-pattern and smart-size logic, the same calls the combo events would
                 // make.
                 mvc.DoPatternChange();
                 mvc.DoOPatternChange();
                 mvc.DoSmartSizeFieldChange();
             }
             finally {
                 page.f9YM();
             }

         }

         /// <inheritdoc/>
         public override void Write (
            
         )
         {
           // Mirror of Read: copies every control value back into mvc.ParamsLine as text in the
           // same order; it does not refresh the preview itself.
           mvc.ParamsLine.ShowLegend     = chkShowLegend.Checked;
           mvc.ParamsLine.StyleAsText    = cmbStyle.Value ;
           mvc.ParamsLine.WidthAsText    = cmbWidth.Value ;
           mvc.ParamsLine.ColorAsText    = cmbColor.Value ;
           mvc.ParamsLine.PatternAsText  = cmbPattern.Value ;
           mvc.ParamsLine.SymbolGapAsText   = cmbSymbolGap.Value ;
           mvc.ParamsLine.SymbolRotateAsText = cmbSymbolRotate.Value ;
           mvc.ParamsLine.OutlineStyleAsText    = cmbOutlineStyle.Value ;
           mvc.ParamsLine.OutlineWidthAsText    = cmbOutlineWidth.Value ;
           mvc.ParamsLine.OutlineColorAsText    = cmbOutlineColor.Value ;
           mvc.ParamsLine.OutlinePatternAsText  = cmbOutlinePattern.Value ;
           mvc.ParamsLine.SmartSizeAsText  = cmbSmartSize.Value ;
         }

         /// <inheritdoc/>
         public override void PreparePreview (
             LorlaRel.NDK.IGIS_Viewer viewer
         )
         {
                  // Preview setup is handled entirely by mvc with the given viewer.
                  mvc.PreparePreview(viewer);

         }

         /// <inheritdoc/>
         public override void UpdatePreview()
         {
             // A9Yk starts disabled and stays disabled when w9YN holds no items, because the
             // method returns before enabling it.
             G9vN.A9Yk.Enabled = false;
             if (G9vN.w9YN.IsEmpty) return;
             G9vN.A9Yk.Enabled = true;

             // Only the first item of w9YN is used, taken as a layer whose Params are a vector
             // section.
             DRAROVEL_Layer virt_layer = G9vN.w9YN.Items[0] as DRAROVEL_Layer;
             DRAROVEL_ParamsSectionVector virt_prm = virt_layer.Params as DRAROVEL_ParamsSectionVector;

             // mvc first writes its current settings into the preview layer; the lines below then
             // override parts of that section.
             mvc.SectionWrite(virt_prm);

             // Labels, chart values, chart rendering and the query are blanked, so whatever
             // SectionWrite put there does not show in the preview.
             virt_prm.Labels.Value = "";
             virt_prm.Labels.Field = "";
             virt_prm.Render.Chart = "";
             virt_prm.Chart.Values = "";
             virt_prm.Query = "";
             DRAROVEL_ParamsSection virt_lay = virt_layer.Params;
             // Zoom and scale limits are opened from 0 to 1.7e+308, close to double.MaxValue, so
             // no range limit applies to the preview layer.
             virt_lay.MinZoom = 0;
             virt_lay.MaxZoom = 1.7e+308;
             virt_lay.MinScale = 0;
             virt_lay.MaxScale = 1.7e+308;

             // Line and outline colors are each passed through normalize_color together with their
             // text form, and the result replaces the stored color.
             virt_prm.Line.Color = LorlaRel.NDK.WinForms.__Global.normalize_color(virt_prm.Line.Color,
                virt_prm.Line.ColorAsText
             );
             virt_prm.Line.OutlineColor = LorlaRel.NDK.WinForms.__Global.normalize_color(virt_prm.Line.OutlineColor,
                virt_prm.Line.OutlineColorAsText
             );
             // Widths are passed through normalize_size with the preview viewer w9YN, the numeric
             // value and its text, using 240 for the line width and 180 for the outline width.
             virt_prm.Line.Width = LorlaRel.NDK.WinForms.__Global.normalize_size(G9vN.w9YN,
                virt_prm.Line.Width,
                virt_prm.Line.WidthAsText,
                240
             );
             virt_prm.Line.OutlineWidth = LorlaRel.NDK.WinForms.__Global.normalize_size(G9vN.w9YN,
                virt_prm.Line.OutlineWidth,
                virt_prm.Line.OutlineWidthAsText,
                180
             );
             // Symbol rotation is passed through normalize_angle with its text form in the same
             // way.
             virt_prm.Line.SymbolRotate = LorlaRel.NDK.WinForms.__Global.normalize_angle(virt_prm.Line.SymbolRotate,
                 virt_prm.Line.SymbolRotateAsText
             );
         }

        #region events

        // <summary>
        // Internal callback proxy.
        // </summary>
        // <param name="sender">a callback sender object.</param>
        // <param name="e">event arguments.</param>
        protected internal void doCallback(object sender, DRAROVEL_ControlLegendCallbackEventArgs e)
        {
            imc _imc = this;

            // Write and UpdatePreview run only when J9YB returns false; the switch below runs in
            // either case.
            if (!_imc.J9YB())
            {
                Write();
                UpdatePreview();
            }

            // Codes other than the three constants fall through the switch and change nothing
            // here.
            switch (e.Code)
            {
                case CALLBACK_SETTINGS_CHANGE:
                    this.doSettingsChange();
                    break;
                case CALLBACK_LINE_CHANGE:
                    // A line change refreshes both groups because the outline controls also depend
                    // on the line symbol.
                    this.doLineChange();
                    this.doOutlineChange();
    break;
                case CALLBACK_LINE_OUTLINE_CHANGE:
                    this.doOutlineChange();
break;
            }
        }



        /// <summary>
        /// Each of these handlers only forwards to mvc; any resulting notification comes back
        /// through doCallback.
        /// </summary>
        protected internal void doSmartSizeChange(object sender, EventArgs e) {
                mvc.DoSmartSizeFieldChange();
        }

        protected internal void doControlChange(object sender, EventArgs e)
        {
                mvc.DoControlChange();
        }

        protected internal void doPatternChange(object sender, EventArgs e)
        {
                mvc.DoPatternChange();
        }

        protected internal void doOutlinePatternChange(object sender, EventArgs e)
        {
                mvc.DoOPatternChange();
        }

    #endregion events



        /// <summary>
        /// Passes the legend form to the base page; no controls or mvc exist until init is called.
        /// </summary>
        public imc (LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm viewer
        )
            :base(viewer) 
        {
        }
internal void doSettingsChange
(
        
)
{
}
/// <summary>
/// Sets which line controls are enabled from mvc.ParamsLine.Symbol and Bitmap. The branches are
/// tried in order, so a symbol always takes precedence over a bitmap. For example, a picture symbol
/// disables color and pattern but enables gap and rotation; no symbol and an empty bitmap enable
/// color and pattern only.
/// </summary>
internal void doLineChange
(
        
)
{
        bool        _istsymfont ;
        bool        _istsymcgm ;
        bool        _istsymsvg ;
        bool        _istsympict ;
        bool        _istsymline ;
        bool        _isbmp ;
    // When sym is null every symbol flag below becomes false, leaving only the bitmap test to
    // choose the branch.
    LorlaRel.NDK.DRAROVEL_SymbolAbstract sym = mvc.ParamsLine.Symbol;if
(
sym != null
        && (sym as DRAROVEL_SymbolFont) != null
        )
        _istsymfont = true;        else                _istsymfont = false;
if
(
sym != null
        && (sym as DRAROVEL_SymbolCGM) != null
        )
        _istsymcgm = true;        else                _istsymcgm = false;
if
(
sym != null
        && (sym as DRAROVEL_SymbolSVG) != null
        )
        _istsymsvg = true;        else                _istsymsvg = false;
if
(
sym != null
        && (sym as DRAROVEL_SymbolPicture) != null
        )
        _istsympict = true;        else                _istsympict = false;
// Both line symbol classes are treated alike.
if
(
sym != null
        && (
            ((sym as DRAROVEL_SymbolLine) != null)
            || ((sym as DRAROVEL_SymbolLineEx) != null)
            )
        )
        _istsymline = true;        else                _istsymline = false;
// Bitmap is tested only on the line settings, not the outline ones; that bitmap is used by
// doOutlineChange.
if 
(
!DRAROVEL_Bitmap.IsNilOrEmpty(mvc.ParamsLine.Bitmap)
        )
        _isbmp = true;        else                _isbmp = false;
// Font, CGM, SVG and line symbols all enable color, gap and rotation and disable pattern.
if
 (
        ((_istsymfont || _istsymcgm)
            || _istsymsvg
            || _istsymline
            )
        )
     {
                lblColor.Enabled = true;
                cmbColor.Enabled = true;
                lblPattern.Enabled = false;
                cmbPattern.Enabled = false;
                lblSymbolGap.Enabled = true;
                cmbSymbolGap.Enabled = true;
                lblSymbolRotate.Enabled = true;
                cmbSymbolRotate.Enabled = true;

}
        else if (_istsympict)
        {
                lblColor.Enabled = false;
                cmbColor.Enabled = false;
                lblPattern.Enabled = false;
                cmbPattern.Enabled = false;
                lblSymbolGap.Enabled = true;
                cmbSymbolGap.Enabled = true;
                lblSymbolRotate.Enabled = true;
                cmbSymbolRotate.Enabled = true;
}
else
    if(_isbmp)        {
                lblColor.Enabled = false;
                cmbColor.Enabled = false;
                lblPattern.Enabled = true;
                cmbPattern.Enabled = true;
                lblSymbolGap.Enabled = false;
                cmbSymbolGap.Enabled = false;
                lblSymbolRotate.Enabled = false;
                cmbSymbolRotate.Enabled = false;
        }
        else
        {
                lblColor.Enabled = true;
                cmbColor.Enabled = true;
                lblPattern.Enabled = true;
                cmbPattern.Enabled = true;
                lblSymbolGap.Enabled = false;
                cmbSymbolGap.Enabled = false;
                lblSymbolRotate.Enabled = false;
                cmbSymbolRotate.Enabled = false;
        }
}
/// <summary>
/// Same symbol detection as doLineChange, but the bitmap test uses OutlineBitmap and the result
/// sets the four outline label/combo pairs. For example, a font symbol leaves only outline color
/// enabled and a picture symbol disables all outline controls.
/// </summary>
internal void doOutlineChange
(
        )
{
        bool        _istsymfont ;
        bool        _istsymcgm ;
        bool        _istsymsvg ;
        bool        _istsympict ;
        bool        _istsymline ;
        bool        _isbmp ;
    LorlaRel.NDK.DRAROVEL_SymbolAbstract sym = mvc.ParamsLine.Symbol;if
(
sym != null
        && (sym as DRAROVEL_SymbolFont) != null
        )
        _istsymfont = true;        else                _istsymfont = false;
if
(
sym != null
        && (sym as DRAROVEL_SymbolCGM) != null
        )
        _istsymcgm = true;        else                _istsymcgm = false;
if
(
sym != null
        && (sym as DRAROVEL_SymbolSVG) != null
        )
        _istsymsvg = true;        else                _istsymsvg = false;
if
(
sym != null
        && (sym as DRAROVEL_SymbolPicture) != null
        )
        _istsympict = true;        else                _istsympict = false;
if
(
sym != null
        && (
            ((sym as DRAROVEL_SymbolLine) != null)
            || ((sym as DRAROVEL_SymbolLineEx) != null)
            )
        )
        _istsymline = true;        else                _istsymline = false;
if
(
!DRAROVEL_Bitmap.IsNilOrEmpty(mvc.ParamsLine.OutlineBitmap)
        )
        _isbmp = true;        else                _isbmp = false;
if
 (
        ((_istsymfont || _istsymcgm)
            || _istsymsvg
            || _istsymline
            )
        )
    {
                // With a font, CGM, SVG or line symbol only outline color remains editable.
                lblOutlineStyle.Enabled = false;
                cmbOutlineStyle.Enabled = false;
                lblOutlineColor.Enabled = true;
                cmbOutlineColor.Enabled = true;
                lblOutlinePattern.Enabled = false;
                cmbOutlinePattern.Enabled = false;
                lblOutlineWidth.Enabled = false;
                cmbOutlineWidth.Enabled = false;
}
        else if (_istsympict)
        {
                // A picture symbol disables every outline control.
                lblOutlineStyle.Enabled = false;
                cmbOutlineStyle.Enabled = false;
                lblOutlineColor.Enabled = false;
                cmbOutlineColor.Enabled = false;
                lblOutlinePattern.Enabled = false;
                cmbOutlinePattern.Enabled = false;
                lblOutlineWidth.Enabled = false;
                cmbOutlineWidth.Enabled = false;
}
        else if (_isbmp)
        {
                // With an outline bitmap and no symbol, only outline color is disabled.
                lblOutlineStyle.Enabled = true;
                cmbOutlineStyle.Enabled = true;
                lblOutlineColor.Enabled = false;
                cmbOutlineColor.Enabled = false;
                lblOutlinePattern.Enabled = true;
                cmbOutlinePattern.Enabled = true;
                lblOutlineWidth.Enabled = true;
                cmbOutlineWidth.Enabled = true;
        }
        else
        {
                // No symbol and no outline bitmap: every outline control is enabled.
                lblOutlineStyle.Enabled = true;
                cmbOutlineStyle.Enabled = true;
                lblOutlineColor.Enabled = true;
                cmbOutlineColor.Enabled = true;
                lblOutlinePattern.Enabled = true;
                cmbOutlinePattern.Enabled = true;
                lblOutlineWidth.Enabled = true;
                cmbOutlineWidth.Enabled = true;
        }
}
   }
}
