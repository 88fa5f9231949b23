using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A registered layer format: its name, description, layer class, extensions
  ///   (";"-separated, ".*" for any), kinds, creation priority and subpriority, and whether it
  ///   writes as well as reads.
  /// </summary>
  public class DRAROVEL_RegistredLayer
  {
    public string Name ;
    public string Caption ;
    public DRAROVEL_Layer.MetaClass LayerClass ;
    public string Extensions ;
    public DRAROVEL_RegisteredLayerType LayerType ;
    public DRAROVEL_RegisteredFormatType FormatType ;
    public int Priority ;
    public int Subpriority ;
    public bool ReadWrite ;

    /// <summary>True when the format takes files with the extension _ext (".tif").</summary>
    public bool HasExtension( string _ext )
    {
      foreach ( string e in ( Extensions ?? "" ).Split( ';' ) )
        if ( e == ".*" || string.Equals( e.Trim(), _ext, StringComparison.OrdinalIgnoreCase ) )
          return true ;
      return false ;
    }
  }

  public static partial class __Global
  {
    static readonly List<DRAROVEL_RegistredLayer> registeredLayers = new List<DRAROVEL_RegistredLayer>() ;

    /// <summary>Registers the layer formats of the library (run once at start-up).</summary>
    internal static void registerLayerFormats()
    {
      Unit_GisLayerTIFF.SelfRegisterLayer() ;
      Unit_GisLayerMrSID.SelfRegisterLayer() ;
    }

    /// <summary>The registered layer formats, by creation priority then subpriority.</summary>
    public static IList<DRAROVEL_RegistredLayer> GisRegisteredLayers()
    {
      lock ( registeredLayers )
        return registeredLayers.ToArray() ;
    }

    /// <summary>Registers a layer format with subpriority 100.</summary>
    public static void RegisterLayer( string _name, string _caption, DRAROVEL_Layer.MetaClass _class, string _extensions,
                                      DRAROVEL_RegisteredLayerType _type, DRAROVEL_RegisteredFormatType _format,
                                      int _priority, bool _readwrite )
    {
      RegisterLayer( _name, _caption, _class, _extensions, _type, _format, _priority, 100, _readwrite ) ;
    }

    /// <summary>
    ///   Registers a layer format; registering the same name, class and layer type again
    ///   replaces the entry.
    /// </summary>
    public static void RegisterLayer( string _name, string _caption, DRAROVEL_Layer.MetaClass _class, string _extensions,
                                      DRAROVEL_RegisteredLayerType _type, DRAROVEL_RegisteredFormatType _format,
                                      int _priority, int _subpriority, bool _readwrite )
    {
      var entry = new DRAROVEL_RegistredLayer { Name = _name, Caption = _caption, LayerClass = _class,
                                                Extensions = _extensions, LayerType = _type, FormatType = _format,
                                                Priority = _priority, Subpriority = _subpriority, ReadWrite = _readwrite } ;
      lock ( registeredLayers )
      {
        registeredLayers.RemoveAll( r => r.Name == _name && r.LayerClass == _class && r.LayerType == _type &&
                                         r.Extensions == _extensions ) ;
        int i = 0 ;
        while ( i < registeredLayers.Count &&
                ( registeredLayers[i].Priority < _priority ||
                  ( registeredLayers[i].Priority == _priority && registeredLayers[i].Subpriority <= _subpriority ) ) )
          i++ ;
        registeredLayers.Insert( i, entry ) ;
      }
    }
  }
}
