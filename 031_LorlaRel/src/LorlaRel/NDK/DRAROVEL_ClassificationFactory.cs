namespace LorlaRel.NDK
{
    /// <summary>
    ///   Shape classification factory object.
    /// </summary>
    public static class DRAROVEL_ClassificationFactory
    {
        /// <summary>
        ///   Create a new instance of classification object.
        /// </summary>
        /// <param name="_layer">
        ///   a layer for which the classifier object has to be create
        /// </param>
        /// <returns>
        ///   DRAROVEL_ClassificationAbstract instance
        /// </returns>
        public static DRAROVEL_ClassificationAbstract CreateClassifier(DRAROVEL_Layer _layer)
        {
            DRAROVEL_ClassificationAbstract result;

            if (_layer is DRAROVEL_LayerVector)
            {
                result = new DRAROVEL_ClassificationVector(_layer as DRAROVEL_LayerVector);
            } else
            {
                if (_layer is DRAROVEL_LayerPixel)
                {
                    result = new DRAROVEL_ClassificationPixel(_layer as DRAROVEL_LayerPixel);
                } else
                {
                    result = null;
                }
            }

            return result;

        }

    }
    
}
