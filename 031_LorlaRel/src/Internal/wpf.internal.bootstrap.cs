/*
 * Installs the CLR font factory as the global font helper when it is constructed.
 */
namespace Internal
{

    using LorlaRel.RTL;

    internal class FontFactorySetup
    {
        public FontFactorySetup()
        {
            LorlaRel.NDK.__Global.FontHelper = new DRAROVEL_FontFactoryCLR();
        }
    }
}
