/*
 * Registers the WinForms implementations of PVL controls by name. SelfRegisterPvl pairs each
 * control name with the MetaClass singleton of its WinForms class and hands the pair to
 * RegisterPVLPlatformControl. A MetaClass can report its class's Type and construct instances.
 */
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
		/// Eighteen names are registered, one call each; the names in the commented list below get
		/// no registration.
		/// </summary>
		static public void SelfRegisterPvl()
		{
			__Global.RegisterPVLPlatformControl( "Label", Internal.PvlLabelWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "IconButton", Internal.PvlIconButtonWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Button", Internal.PvlButtonWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ModalButton", Internal.PvlModalButtonWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Edit", Internal.PvlEditWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ComboBox", Internal.PvlComboBoxWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ListBox", Internal.DRAROVEL_PvlListBox.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "RadioButton", Internal.PvlRadioButtonWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "CheckBox", Internal.PvlCheckBoxWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Panel", Internal.PvlPanelWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "PreviewPanel", Internal.PreviewPanelWin.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "GroupBox", Internal.GroupBoxWin.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "Tree", Internal.TreeWin.MetaClass.Instance ) ;
			// TreeNode is registered separately from Tree, so nodes have their own WinForms-side
			// MetaClass.
			__Global.RegisterPVLPlatformControl( "TreeNode", Internal.TreeNodeWin.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ComboEdit", Internal.PvlComboEditWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "SizeComboBox", Internal.PvlSizeComboWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ColorComboBox", Internal.PvlColorComboWinForms.MetaClass.Instance ) ;
			__Global.RegisterPVLPlatformControl( "ColorRampComboBox", Internal.PvlColorRampComboWinForms.MetaClass.Instance ) ;
			// The names below wait for their WinForms controls, which no file holds:
			// __Global.RegisterPVLPlatformControl( "Memo", Internal.gisMemoINTERNAL.MetaClass.Instance ) ;
			// __Global.RegisterPVLPlatformControl( "SVGList", Internal.gisSVGListINTERNAL.MetaClass.Instance ) ;
			// __Global.RegisterPVLPlatformControl( "ColorPreview", Internal.gisColorPreviewINTERNAL.MetaClass.Instance ) ;
			// __Global.RegisterPVLPlatformControl( "ColorWheel", Internal.gisColorWheelINTERNAL.MetaClass.Instance ) ;
			// __Global.RegisterPVLPlatformControl( "ColorBar", Internal.gisColorBarINTERNAL.MetaClass.Instance ) ;
			// __Global.RegisterPVLPlatformControl( "CustomBitmapComboBox", Internal.gisCustomBitmapComboBoxINTERNAL.MetaClass.Instance ) ;

		}

	}

}
