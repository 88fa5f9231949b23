using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   The drawing targets of one paint pass: the basemap and the selection, charts and labels
    ///   overlays. A target assigned as null with _onDemand set is created by the renderer when it
    ///   first needs it; a target assigned with _onDemand set belongs to the context and is freed
    ///   with it.
    /// </summary>
    public partial class DRAROVEL_RendererContext : IDisposable
    {
        private object FBaseMap, FSelection, FCharts, FLabels;
        private bool FBaseMapOwned, FSelectionOwned, FChartsOwned, FLabelsOwned;
        private bool FBaseMapOnDemand, FSelectionOnDemand, FChartsOnDemand, FLabelsOnDemand;

        /// <summary>Native drawing surface (SKCanvas, Direct2D render target) when drawing into one.</summary>
        public object NativeDrawContext { get; set; }

        /// <summary>Drawing surface to draw into when there is no native one (a Direct2D render target).</summary>
        public object SourceDrawContext { get; set; }

        /// <summary>Factory of the drawing surfaces (a Direct2D factory).</summary>
        public object DrawContextFactory { get; set; }

        public object BaseMap { get { return FBaseMap; } }
        public object Selection { get { return FSelection; } }
        public object Charts { get { return FCharts; } }
        public object Labels { get { return FLabels; } }

        public bool BaseMapOnDemand { get { return FBaseMapOnDemand; } }
        public bool SelectionOnDemand { get { return FSelectionOnDemand; } }
        public bool ChartsOnDemand { get { return FChartsOnDemand; } }
        public bool LabelsOnDemand { get { return FLabelsOnDemand; } }

        private static void assign( ref object _target, ref bool _owned, ref bool _onDemand, object _value, bool _ownIt )
        {
            if ( _owned && !ReferenceEquals( _target, _value ) )
                LorlaRel.RTL.__Global.FreeObject( ref _target );
            _target = _value;
            _owned = _ownIt && _value != null;
            _onDemand = _ownIt && _value == null;
        }

        public void AssignBaseMap( object _bitmap, bool _onDemand )
        {
            assign( ref FBaseMap, ref FBaseMapOwned, ref FBaseMapOnDemand, _bitmap, _onDemand );
        }

        public void AssignSelection( object _bitmap, bool _onDemand )
        {
            assign( ref FSelection, ref FSelectionOwned, ref FSelectionOnDemand, _bitmap, _onDemand );
        }

        public void AssignCharts( object _bitmap, bool _onDemand )
        {
            assign( ref FCharts, ref FChartsOwned, ref FChartsOnDemand, _bitmap, _onDemand );
        }

        public void AssignLabels( object _bitmap, bool _onDemand )
        {
            assign( ref FLabels, ref FLabelsOwned, ref FLabelsOnDemand, _bitmap, _onDemand );
        }

        /// <summary>Frees the owned targets and forgets the others.</summary>
        public void Clear()
        {
            AssignBaseMap( null, false );
            AssignSelection( null, false );
            AssignCharts( null, false );
            AssignLabels( null, false );
            NativeDrawContext = null;
            SourceDrawContext = null;
            DrawContextFactory = null;
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
