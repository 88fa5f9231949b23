using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	   /// <summary>
	   ///	Event arguments for layer collactions.
	   /// </summary>
	   public class DRAROVEL_LayerEventArgs : System.EventArgs
	   {
        /// <summary>
        /// Holds the layer passed to the constructor; internal, so code in the same assembly can
        /// swap it after the event args are created.
        /// </summary>
        internal DRAROVEL_Layer FLayer;

        /// <summary>
		///	Create an instance.
		/// </summary>
		/// <param name="_layer">
		///	layer to be stored
		/// </param>
		public  DRAROVEL_LayerEventArgs( DRAROVEL_Layer _layer )
        { 
			   // Stored as given, without a null check, so Layer can return null.
			   FLayer = _layer;
        } //DRAROVEL_LayerEventArgs

        /// <summary>
		///	Get underlying layer.
		/// </summary>
        public DRAROVEL_Layer Layer
        { 
            get {
                    return FLayer ;
                }
       } //Layer
	   } //DRAROVEL_LayerEventArgs
} // namespace LorlaRel.NDK
