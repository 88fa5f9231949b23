//===========================================================================
//
//                                 LorlaRel NDK
//                     Map Renderer component for DOT NET (WPF)
//
//===========================================================================

#pragma warning disable 1591

using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using LorlaRel.NDK;


namespace LorlaRel.NDK.WPF
{
  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   HostMouseButtonEventArgs object.
  /// </param>
  public delegate void HostMouseButtonEventHandler
    (
     Object                    _sender,
     HostMouseButtonEventArgs  _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   HostMouseEventArgs object.
  /// </param>
  public delegate void HostMouseEventHandler
    (
     Object                    _sender,
     HostMouseEventArgs        _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   HostMouseWheelEventArgs object.
  /// </param>
  public delegate void HostMouseWheelEventHandler
    (
     Object                    _sender,
     HostMouseWheelEventArgs   _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   KeyPressRoutedEventArgs object.
  /// </param>
  public delegate void KeyPressRoutedEventHandler
    (
     Object                    _sender,
     KeyPressRoutedEventArgs   _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   KeyRoutedEventArgs object.
  /// </param>
  public delegate void KeyRoutedEventHandler
    (
     Object                    _sender,
     KeyRoutedEventArgs        _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_BusyRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_BusyRoutedEventHandler
    (
     Object                    _sender,
     DRAROVEL_BusyRoutedEventArgs  _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_EditorPointChangeRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_EditorPointChangeRoutedEventHandler
    (
     Object                              _sender,
     DRAROVEL_EditorPointChangeRoutedEventArgs _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_EditorPointEditingRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_EditorPointEditingRoutedEventHandler
    (
     Object                              _sender,
     DRAROVEL_EditorPointEditingRoutedEventArgs _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_EditorSnapPointRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_EditorSnapPointRoutedEventHandler
    (
     Object                              _sender,
     DRAROVEL_EditorSnapPointRoutedEventArgs _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_HelpRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_HelpRoutedEventHandler
    (
     Object                    _sender,
     DRAROVEL_HelpRoutedEventArgs  _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_HierarchyGroupRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_HierarchyGroupRoutedEventHandler
    (
     Object                     _sender,
     DRAROVEL_HierarchyGroupRoutedEventArgs _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_LayerRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_LayerRoutedEventHandler
    (
     Object                     _sender,
     DRAROVEL_LayerRoutedEventArgs _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_PaintExceptionRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_PaintExceptionRoutedEventHandler
    (
     Object                              _sender,
     DRAROVEL_PaintExceptionRoutedEventArgs  _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_PaintRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_PaintRoutedEventHandler
    (
     Object                    _sender,
     DRAROVEL_PaintRoutedEventArgs _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_RendererRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_RendererRoutedEventHandler
    (
     Object                          _sender,
     DRAROVEL_RendererRoutedEventArgs    _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_TapRoutedEventArgs object.
  /// </param>
  public delegate void DRAROVEL_TapRoutedEventHandler
    (
     Object                    _sender,
     DRAROVEL_TapRoutedEventArgs  _e
    );

  /// <summary>
  ///   Event handler.
  /// </summary>
  /// <param name="_sender">
  ///   Sender object.
  /// </param>
  /// <param name="_e">
  ///   DRAROVEL_TemplateProducerRoutedEventArgs object.
  /// </param>
  /// <returns>
  ///   Rendering template.
  /// </returns>
  public delegate string DRAROVEL_TemplateProducerRoutedEventHandler
    (
     Object                    _sender,
     DRAROVEL_TemplateProducerRoutedEventArgs  _e
    );
}

#pragma warning restore 1591
