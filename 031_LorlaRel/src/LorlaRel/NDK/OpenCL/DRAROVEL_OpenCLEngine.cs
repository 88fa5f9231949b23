// Stand-in for the OpenCL engine (GPU computing through the native OpenCL runtime, which this build does not bind): no platform is found, so callers take their CPU paths.
namespace LorlaRel.NDK.OpenCL
{
  /// <summary>The OpenCL engine: not available here (no OpenCL runtime is bound).</summary>
  public class DRAROVEL_OpenCLEngine
  {
    /// <summary>False: no OpenCL platform.</summary>
    public bool Available { get { return false ; } }

    /// <summary>Whether callers may use the engine when it is available.</summary>
    public bool Enabled { get ; set ; } = true ;
  }

  /// <summary>An OpenCL kernel program: without an engine it loads nothing.</summary>
  public class DRAROVEL_OpenCLProgram : DRAROVEL_ObjectDisposable
  {
    /// <summary>Error code of the last failed call (-1001: no OpenCL platform).</summary>
    public int ErrorCode { get ; private set ; }

    public int WorkDimension { get ; set ; } = 1 ;

    private readonly uint[] workSize = new uint[ 3 ] ;

    /// <summary>Global work size in dimension _index.</summary>
    public uint this[ int _index ]
    {
      get { return workSize[ _index ] ; }
      set { workSize[ _index ] = value ; }
    }

    /// <summary>False: no engine to build the kernel _name of _source on.</summary>
    public bool LoadFromString( string _source, string _name )
    {
      ErrorCode = -1001 ;
      return false ;
    }

    public void SetArgument( int _index, DRAROVEL_OpenCLMemoryFlag _flags, int _size, object _value )
    {
    }

    public void SetArgument( int _index, int _size, object _value )
    {
    }

    public bool Execute()
    {
      ErrorCode = -1001 ;
      return false ;
    }

    public void ReadBuffer( int _index, int _size, object _buffer )
    {
    }
  }

  public static partial class __Global
  {
    private static readonly DRAROVEL_OpenCLEngine engine = new DRAROVEL_OpenCLEngine() ;

    /// <summary>The OpenCL engine of the library.</summary>
    public static DRAROVEL_OpenCLEngine GisOpenCLEngine()
    {
      return engine ;
    }
  }
}
