namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Layer
    {
        /// <summary>Asked for a password when the layer's data is protected.</summary>
        protected internal DRAROVEL_TemplateProducerEvent FOnPassword;

        /// <summary>
        ///   Asked for a password when the layer's data is protected; gives the password (empty
        ///   when none).
        /// </summary>
        public event DRAROVEL_TemplateProducerEvent PasswordEvent
        {
            add { FOnPassword += value; }
            remove { FOnPassword -= value; }
        }
    }
}
