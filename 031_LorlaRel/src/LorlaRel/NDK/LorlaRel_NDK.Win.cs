using System;

namespace LorlaRel.NDK
{

    /// <summary>
    /// Global scoped functions
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        /// Encoded message format used when the enterprise edition is not licensed.
        /// </summary>
        public const string EnterpriseRequiredMessage = "p7uI/IIkzZVGzBaQJipzItjClLVGpwsowHotdNinMTcXrN/luZdPBQ==";

        /// <summary>
        /// Checks if the enterprise edition is licensed for the object.
        /// </summary>
        /// <param name="_obj">
        /// Object to check.
        /// </param>
        public static void EnableEnterprise( Object _obj )
        {
            // Throws unless the decoded feature key is recognized. The message names only the
            // runtime type of _obj, so a null _obj throws on GetType instead of producing the
            // enterprise message.
            if( !Recognized( DecodeText( "Ug/E4Jvu06RHFNJ9ZJK82IO9pflKa0Vmq1s22Il8DR1ZvH48odOWDg==" ) ) )
                throw new Exception( LorlaRel.RTL.__Global.Format( DecodeText( EnterpriseRequiredMessage ), new object[] { _obj.GetType().Name } ) );
        }
    }
}
