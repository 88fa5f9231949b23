/*
 * Wraps a WinForms GroupBox as the platform group-box control. doCreate builds the native GroupBox
 * and attaches it to the context's native parent, and the caption accessors read and write its
 * Text, so they need doCreate to have run first. The nested MetaClass singleton reports the
 * wrapper type and creates new wrappers from a context.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;

using LorlaRel.NDK;

using LorlaRel.RTL;

#pragma warning disable 1591
#pragma warning disable 1573
namespace Internal
{
	internal class GroupBoxWin : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlGroupBox
	{
		protected internal override void doCreate(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
		{
			// The caption accessors cast nativeObject to GroupBox; before this assignment the cast
			// yields null and reading or writing Text throws a NullReferenceException.
			nativeObject = new  GroupBox();
			(nativeObject as Control).Parent = _context.NativeParent as System.Windows.Forms.Control;
		}
		protected internal string fget_Caption ()
		{
			string result = (nativeObject as GroupBox).Text;
			return result;
		}
		string LorlaRel.NDK.PVL.IGIS_PvlGroupBox. fget_Caption() {
			 return this.fget_Caption( ); }
		protected internal void fset_Caption (string value)
		{
			(nativeObject as GroupBox).Text = value;
		}
		void LorlaRel.NDK.PVL.IGIS_PvlGroupBox. fset_Caption (string value){
            this.fset_Caption( value);}

		public override PvlNativeWinForms.MetaClass GetMetaClass(){
			return GroupBoxWin.MetaClass.Instance;
		}
		public GroupBoxWin( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base( _context){
			global::dz.M7xdy9o0nyDgeRAAAy();
			global::Internal.gSk.t6mT();
		}
		new public class MetaClass : PvlControlWinForms.MetaClass{
			public static readonly GroupBoxWin.MetaClass Instance;
			protected internal MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
			}
			static MetaClass()
			{
				global::dz.M7xdy9o0nyDgeRAAAy();
				global::Internal.gSk.t6mT();
				// Instance is built once in the static constructor, so every GetMetaClass call
				// returns the same MetaClass object.
				global::Internal.GroupBoxWin.MetaClass.Instance = new MetaClass();
			}
			public override  System.Type ActualType() {
				return typeof(GroupBoxWin);
			}
			public override  object @new(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) {
				return new GroupBoxWin(_context);
			}
		}
	}
}
