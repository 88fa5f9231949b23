namespace LorlaRel.NDK.WinForms
{
    using System.Drawing.Printing;

    /// <summary>
    /// In WinForms framework all print events send the parameters compatible
    /// with .NET.
    /// </summary>
    public class DRAROVEL_PrintEventArgs : System.EventArgs
    {
        #region property internal

        internal PrintDocument printer  ;

        #endregion
        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_printer">
        /// Printer parameters.
        /// </param>
        public DRAROVEL_PrintEventArgs(
                                    PrintDocument          _printer
                                  )
        {
            printer = _printer;
        }
        #endregion
        #region public properties
        /// <summary>
        /// Printer parameters.
        /// </summary>
        public PrintDocument Printer
        {
            get {
                return printer;
            }
        }
        #endregion
    }
}
