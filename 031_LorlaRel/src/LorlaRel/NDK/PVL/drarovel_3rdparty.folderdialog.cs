/*
 * Wraps the standard WinForms FolderBrowserDialog behind the PVL folder-dialog contract. Execute
 * shows the dialog against the owning control, reduces the outcome to OK or Cancel, and caches the
 * selected path in FDirectory, which the Directory getter returns. The nested MetaClass singleton
 * creates instances and reports the type.
 */
using System;
using System.Windows.Forms;


using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using PVL = LorlaRel.NDK.PVL;

namespace lorlarel.ndk.pvl {
    /// <summary>
    ///   Selects folder. Wrapper for FolderBrowserDialog.
    /// </summary>
    public class DRAROVEL_SelectFolderDialog : LorlaRel.NDK.PVL.DRAROVEL_PvlSelectFolderDialog
    {
        /// <summary>
        /// Holds the dialog's SelectedPath as of the last Execute and stays null until Execute has
        /// run at least once.
        /// </summary>
        internal String FDirectory;

        /// <summary>
        ///   Create object.
        /// </summary>
        /// <param name="_owner">
        ///   owner object
        /// </param>
        /// <param name="_self">
        ///   original platform instance
        /// </param>
        public DRAROVEL_SelectFolderDialog(Object _owner, PVL.DRAROVEL_PvlSystemForm _self) : base(_owner, _self)
        {
            oForm = new FolderBrowserDialog();
        }

        protected internal override string fget_Directory()
        {
            return FDirectory;
        }

        public override LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult Execute()
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult result;

            // The as cast gives null when the parent is not a WinForms Control; every result other
            // than OK, such as Abort or No, is reported as Cancel.
            if (((FolderBrowserDialog)oForm).ShowDialog(oParent as Control) == DialogResult.OK)
                result = LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK;
            else
                result = LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.Cancel;
            // The path is copied after a cancel as well, so Directory then reports whatever
            // SelectedPath the dialog holds at that point.
            FDirectory = ((FolderBrowserDialog)oForm).SelectedPath;
            return result;
        }

        public override PVL.DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        public new class MetaClass : PVL.DRAROVEL_PvlSelectFolderDialog.MetaClass
        {
            public static readonly DRAROVEL_SelectFolderDialog.MetaClass Instance;

            protected internal MetaClass()
            {
            }

            static MetaClass()
            {
                DRAROVEL_SelectFolderDialog.MetaClass.Instance = new DRAROVEL_SelectFolderDialog.MetaClass();
            }

            public override Type ActualType()
            {
                return typeof(DRAROVEL_SelectFolderDialog);
            }

            public override object @new(object _owner, PVL.DRAROVEL_PvlSystemForm _self)
            {
                return (object)new DRAROVEL_SelectFolderDialog(_owner, _self);
            }
        }
    }
}
