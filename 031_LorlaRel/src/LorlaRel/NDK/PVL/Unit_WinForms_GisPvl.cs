using System.Windows.Forms;
using LorlaRel.NDK;

namespace LorlaRel.NDK.PVL
{
	/// <summary>
	/// Platform unit for PVL.
	/// </summary>
	public class Unit_WinForms_GisPvl
	{
		/// <summary>
		/// Maps each portable control name to this platform's metaclass, which the portable layer
		/// uses to create native controls by name. This must run before any PVL form creates
		/// controls.
		/// </summary>
		static public void SelfRegisterPvl()
		{
			__Global.RegisterPVLPlatformControl( "Label", Internal.gisLabelINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "IconButton", Internal.gisIconButtonINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Button", Internal.gisButtonINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ModalButton", Internal.gisModalButtonINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Edit", Internal.gisEditINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Memo", Internal.gisMemoINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ListBox", Internal.gisListBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "SVGList", Internal.gisSVGListINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ColorPreview", Internal.gisColorPreviewINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ColorWheel", Internal.gisColorWheelINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ColorBar", Internal.gisColorBarINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "SizeComboBox", Internal.gisSizeComboBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ColorComboBox", Internal.gisColorComboBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "CustomBitmapComboBox", Internal.gisCustomBitmapComboBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ColorRampComboBox", Internal.gisColorRampComboBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ComboBox", Internal.gisComboBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ComboEdit", Internal.gisComboEditINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "RadioButton", Internal.gisRadioButtonINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "CheckBox", Internal.gisCheckBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Panel", Internal.gisPanelINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "PreviewPanel", Internal.gisPreviewPanelINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "GroupBox", Internal.gisGroupBoxINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Tree", Internal.gisTreeINTERNAL.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "TreeNode", Internal.gisTreeNodeINTERNAL.MetaClass.Instance ) ;

		}

	}

}
