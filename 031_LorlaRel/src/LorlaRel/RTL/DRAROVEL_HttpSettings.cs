using System.Windows.Forms;
using System.Security.Cryptography;

#pragma warning disable 1591
#pragma warning disable IDE1006 // Naming Styles

namespace LorlaRel.RTL
{
    /// <summary>
    ///  Structure for Http connection parameters.
    /// </summary>
    public struct DRAROVEL_HttpSettings
    {
        /// <summary>
        /// If true allow caching responses.
        /// </summary>
        public bool UseCache;

        /// <summary>
        /// HTTP timeout [ms]
        /// </summary>
        public int Timeout;

        /// <summary>
        /// user agent
        /// </summary>
        public string Agent;

        /// <summary>
        /// referer
        /// </summary>
        public string Referer;

        /// <summary>
        /// user name
        /// </summary>
        public string User;

        /// <summary>
        /// Password
        /// </summary>
        public string Pass;

        /// <summary>
        /// server proxy server name
        /// </summary>
        public string ProxyServer;

        /// <summary>
        /// server proxy port number
        /// </summary>
        public int ProxyPort;

        /// <summary>
        /// proxy server user name
        /// </summary>
        public string ProxyUser;

        /// <summary>
        /// proxy server user password
        /// </summary>
        public string ProxyPass;

        /// <summary>
        /// proxy server user domain 
        /// </summary>
        public string ProxyDomain;

        /// <summary>
        /// Create default connection parameters set.
        /// </summary>
        /// <returns>
        /// Default set.
        /// </returns>
        public static DRAROVEL_HttpSettings CreateDefault()
        {
            // Default is also the state of an unassigned struct. The explicit assignments replace
            // null strings with "", so callers can test for empty without a null check.
            DRAROVEL_HttpSettings res = new DRAROVEL_HttpSettings();

            res.UseCache  = false;
            // A Timeout of 0 and a ProxyPort of 0 are left for the consumer to interpret. Nothing
            // here defines them as unlimited or unset.
            res.Timeout    = 0;
            // Referer is not assigned, so it stays null while every other string field is "".
            res.Agent     = "";
            res.User      = "";
            res.Pass      = "";
            res.ProxyServer = "";
            res.ProxyPort  = 0;
            res.ProxyUser  = "";
            res.ProxyPass  = "";
            res.ProxyDomain  = "";
            return res;
        }
    }


}
