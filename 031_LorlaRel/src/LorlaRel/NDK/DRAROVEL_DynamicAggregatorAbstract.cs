using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Base of the aggregators that join the shapes of a vector layer while it is drawn; they
    ///   are registered by name in DRAROVEL_DynamicAggregatorFactory and built for a layer.
    /// </summary>
    public abstract class DRAROVEL_DynamicAggregatorAbstract
    {
        protected DRAROVEL_LayerVector FLayer;

        /// <summary>
        ///   False when the aggregator is built by code, so it does not read its settings from the
        ///   layer configuration.
        /// </summary>
        internal bool useConfig = true;

        protected DRAROVEL_DynamicAggregatorAbstract( DRAROVEL_LayerVector _layer )
        {
            FLayer = _layer;
        }

        public DRAROVEL_LayerVector Layer { get { return FLayer; } }

        /// <summary>Name under which the aggregator is registered.</summary>
        public string Name { get; set; } = "";

        /// <summary>
        ///   Names the aggregator class; the factory builds instances of ActualType for a layer.
        /// </summary>
        public abstract class MetaClass
        {
            public abstract Type ActualType();
        }
    }
}
