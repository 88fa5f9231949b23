/*
 * Implements the WinForms side of DRAROVEL_Form by forwarding its properties to the
 * System.Windows.Forms.Form held in oForm. The two-argument constructor creates that as an
 * Internal.FormWindow parented to the owner's window. Client sizes are read in logical units by
 * dividing pixels by PPIFix, and are written back in pixels by multiplying. Show and ShowModal
 * record the requested mode in bLastShowModal before calling doShow, and DoCreate reads that flag
 * to initialise the window as modal or not.
 */
using System;
// <@TAG:CUSTOM_USINGS@>
using System.Drawing;
using System.Windows.Forms;
// <END:CUSTOM_USINGS>

namespace LorlaRel.NDK.PVL
{


    /// <summary>
    /// A wrapper for System.Windows.Form.
    /// </summary>
    public partial class DRAROVEL_Form : DRAROVEL_PvlForm
    {


        // ***********************************************************
        //  Internal routines and variables
        // ***********************************************************
        // <TAG-CODE:CUSTOM_IMPLEMENTATION_CODE> Implementation code
        internal bool bFreeOnClose ;
        /// <summary>
        /// ShowModal sets this to true and Show sets it to false. DoCreate passes its negation to
        /// InitializeForm, so before either is called the default false makes the window initialise
        /// as non-modal.
        /// </summary>
        internal bool bLastShowModal ;
        // <END:CUSTOM_IMPLEMENTATION_CODE>


        // ***********************************************************
        //  Public properties and functions
        // ***********************************************************
        // <@TAG:PROPERTIES_IMPL:GeneralPlatform,WinForms> Properties
        // <END:PROPERTIES_IMPL>

        // <@TAG:GETSET_IMPL:GeneralPlatform,WinForms> Getters and Setters
        protected internal override string fget_Name(
        ) {
            // Every property accessor here except the CanvasScale getter calls checkForm before it
            // casts oForm.
            checkForm();
            return ((Form)oForm).Name;
        }


        protected internal override void fset_Name(
                                  string _value
        ) {
            checkForm();
            ((Form)oForm).Name = _value;
        }

        protected internal override string fget_Caption(
        ) {
            checkForm();
            return ((Form)oForm).Text;
        }


        protected internal override void fset_Caption(
                                  string _value
        ) {
            checkForm();
            ((Form)oForm).Text = _value;
        }

        protected internal override int fget_ClientHeight(
        ) {
            checkForm();
            // Converts pixels to logical units: with PPIFix 1.5, a client height of 300 pixels
            // reads as 200.
            return
                RTL.__Global.RoundS( ((Form)oForm).ClientSize.Height / PPIFix) ;
        }


        protected internal override void fset_ClientHeight(
                                  int _value
        ) {
            checkForm();
            // ClientSize is a Size struct, so the height is changed on a copy and the whole size
            // is assigned back, which leaves the width as it was.
            var f = ((Form)oForm) ;
            Size  se = f.ClientSize ;
            // Converts logical units to pixels: a value of 200 with PPIFix 1.5 becomes 300. Both
            // directions round, so a value may not read back exactly.
            se.Height = RTL.__Global.RoundS( _value * PPIFix) ;
            f.ClientSize = se ;
        }

        protected internal override int fget_ClientWidth(
        ) {
            checkForm();
            return
                RTL.__Global.RoundS( ((Form)oForm).ClientSize.Width / PPIFix) ;
        }


        protected internal override void fset_ClientWidth(
                                  int _value
        ) {
            checkForm();
            var f = ((Form)oForm) ;
            Size  se = f.ClientSize ;
            // Uses the same copy-and-assign pattern as the height setter, scaling the width by
            // PPIFix.
            se.Width = RTL.__Global.RoundS( _value * PPIFix) ;
            f.ClientSize = se ;
        }

        protected internal override float fget_CanvasScale(
        ) {
            // The canvas scale is fixed at 1 for this form and does not consult oForm.
            float result = 1 ;
            return result;
        }

        protected internal override int fget_PPI(
        ) {
            checkForm();
            // This cast needs oForm to be an Internal.PvlFormWindowBase; any other type throws
            // InvalidCastException.
            return ((Internal.PvlFormWindowBase)oForm).Ppi;
        }

        protected internal override float fget_PPIFix(
        ) {
            checkForm();
            return ((Internal.PvlFormWindowBase)oForm).PpiFix;
        }

        protected internal override bool fget_RightToLeft(
        ) {
            checkForm();
            // Only RightToLeft.Yes counts as true; No and Inherit both give false.
            return ((Form)oForm).RightToLeft == System.Windows.Forms.RightToLeft.Yes;
        }

        // <END:GETSET_IMPL>

        // Constructors and destructors -----------------------------------------

        /// <summary>
        /// Instantiates a new DRAROVEL_Form.
        /// </summary>
        /// <param name="_owner">
        /// GIS self instance
        /// </param>
        /// <param name="_self">
        /// self pointer
        /// </param>
        /// <exception cref="LorlaRel.NDK.DRAROVEL_NDKException">
        /// If there was an error
        /// </exception>
        public DRAROVEL_Form(
           object _owner,
           DRAROVEL_PvlGenericFormAbstract _self
        )
       : base( _owner,
               _self
              )
        {
            // Chooses the parent control for the new window. For a modal-form owner it is the
            // oForm of the owner's GenericFormInstance, and for a modal-wizard owner it is the
            // oForm of its WizardInstance. Otherwise it is the owner itself, which becomes null
            // when the owner is not a Control. The one-argument constructor below creates no
            // window at all.
            if (_owner is DRAROVEL_PvlModalForm)
                oForm = new Internal.FormWindow( this,
                    _self,
                    ((_owner as DRAROVEL_PvlGenericFormAbstract).GenericFormInstance as DRAROVEL_ModalForm).oForm as System.Windows.Forms.Control
                );
            else 
            if (_owner is DRAROVEL_PvlModalWizard)
                oForm = new Internal.FormWindow( this,
                    _self,
                    ((_owner as DRAROVEL_PvlModalWizard).WizardInstance as DRAROVEL_ModalWizard).oForm as System.Windows.Forms.Control
                );
            else
                oForm = new Internal.FormWindow( this,
                    _self,
                    _owner as System.Windows.Forms.Control
                );
        }

        /// <summary>
        /// Instantiates a new DRAROVEL_Form.
        /// </summary>
        /// <param name="_owner">
        /// GIS self instance</param>
        /// <exception cref="LorlaRel.NDK.DRAROVEL_NDKException">
        /// If there was an error
        /// </exception>
        public DRAROVEL_Form(
           object _owner
        )
            : base( _owner
                  )
        {
        }

        /// <summary>
        /// Override for DoInitContext. Context object build.
        /// Created context can be used for late init phase of constructor.
        /// </summary>
        public override void DoInitContext()
        {
            // Builds the context from Content and this form and hands it to FormInstance. Only
            // then does it run FormInstance.DoInitContext, so that call already sees the context.
            Context = new DRAROVEL_PvlContext( Content, this );
            FormInstance.Context = Context ;
            FormInstance.DoInitContext();
        }


        public override DRAROVEL_PvlModalResult ShowModal(
                                  Action<DRAROVEL_PvlModalResult> _proc,
                                  bool _free
        ) {
            // The mode is stored before doShow so that a later DoCreate sees the mode of this
            // call.
            checkForm();
            bLastShowModal = true;
            return doShow( _proc,
                           _free
                         );
        }

        public override void Show(
                                  Action<DRAROVEL_PvlModalResult> _proc
        ) {
            checkForm();
            bLastShowModal = false;
            // A non-modal show always passes false as doShow's free flag, and the result of doShow
            // is discarded.
            doShow( _proc, false );
        }

        public override void DoCreate(
        ) {
            // InitializeForm receives true for a non-modal form, which is the negation of the last
            // requested mode.
            checkForm();
            ((Internal.FormWindow)oForm).InitializeForm(
                !(bLastShowModal) // not modal
            );
        }

        /// <summary>
        /// Unlike Show, ShowModal and DoCreate, Close calls no checkForm and goes straight to the
        /// FormWindow's Close.
        /// </summary>
        public override void Close(
        ) {
            ((Internal.FormWindow)oForm).Close();
        }

        protected internal override void doDestroy(
        ) {
            // Nothing is released here; the method returns at once.
            return;
        }

        /// <summary>
        /// Returns the shared instance created in the MetaClass static constructor.
        /// </summary>
        public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass(
            ) { return DRAROVEL_Form.MetaClass.Instance; }
    } // end class DRAROVEL_Form

}
