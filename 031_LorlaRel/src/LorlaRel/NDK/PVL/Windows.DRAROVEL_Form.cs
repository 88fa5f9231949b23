/*
 * Supplies the meta-class for DRAROVEL_Form. It is one shared factory object that reports the form
 * type and builds new forms from an owner, with or without a generic-form self reference, so
 * generic code can create forms through the base DRAROVEL_PvlForm.MetaClass.
 */
using System;

namespace LorlaRel.NDK.PVL
{

    /// <summary>
    /// A wrapper for System.Windows.Form.
    /// </summary>
    public partial class DRAROVEL_Form
    {

        /// <summary>
        /// Factory that lets generic form code create DRAROVEL_Form instances without naming the type.
        /// </summary>
        public class MetaClass : LorlaRel.NDK.PVL.DRAROVEL_PvlForm.MetaClass
        {
            /// <summary>
            /// The static constructor creates this once, and DRAROVEL_Form.GetMetaClass returns it.
            /// </summary>
            public static readonly DRAROVEL_Form.MetaClass Instance;

            protected internal MetaClass(
            )
            {
            }

            static MetaClass(
            )
            {
                Instance = new DRAROVEL_Form.MetaClass ();
            }

            public override System.Type ActualType(
            ) { return typeof( LorlaRel.NDK.PVL.DRAROVEL_Form ) ; }

            public override object @new(
                                      object _owner,
                                      LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self
            ) { return new LorlaRel.NDK.PVL.DRAROVEL_Form( _owner, _self ) ; }

            public override object @new(
                                      object _owner
            ) { return new LorlaRel.NDK.PVL.DRAROVEL_Form( _owner ) ; }

        }

    }
}
