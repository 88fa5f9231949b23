/*
 * Wraps one registry subkey under a settable root key. OpenKey opens the subkey into key,
 * ReadString reads values from it, and CloseKey closes it, so reads need a successful OpenKey
 * first.
 */
using LorlaRel.RTL;

#pragma warning disable CS1591        // Missing XML comment for publicly visible type or member
#pragma warning disable IDE1006       // Naming Styles

namespace LorlaRel.RTL
{
    public class TRegistry
    {
        internal Microsoft.Win32.RegistryKey rt_key ;
        internal Microsoft.Win32.RegistryKey key    ;
        internal uint access                        ;

        public TRegistry()
        {
            access = 0xf003f ;
            rt_key = __Global.HKEY_CURRENT_USER ;
        }

        /// <summary>
        /// Chains to the default constructor, so the root key default still applies and only the
        /// access value changes.
        /// </summary>
        public TRegistry( uint _access ) : this()
        {
            access = _access ;
        }

        public bool OpenKey( string _key, bool _ccr )
        {
            // The flag becomes OpenSubKey's writable argument. A missing subkey gives null, and so
            // false.
            key = rt_key.OpenSubKey( _key, _ccr ) ;
            if ( key != null )
                return true ;
            else
                return false ;
        }

        public void CloseKey()
        {
            if ( key != null )
                key.Close();
        }

        public string ReadString( string _name )
        {
            // A missing or non-string value becomes null here. Anything __Global.IsStringEmpty
            // reports as empty is returned as "".
            string _result = key.GetValue( _name ) as string ;
            if ( __Global.IsStringEmpty( _result ) )
                _result = "" ;
            return _result ;
        }

        public Microsoft.Win32.RegistryKey RootKey
        {
            get { return rt_key ; }
            set { rt_key = value ; }
        }

        public uint Access
        {
            get { return access ; }
            set { access = value ; }
        }

    }
}
