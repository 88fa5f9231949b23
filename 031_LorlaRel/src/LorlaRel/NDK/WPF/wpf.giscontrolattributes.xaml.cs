/*
 * Wraps a WinForms attributes control in a WPF UserControl. The constructor builds the WinForms
 * instance wrp, places it inside Host when not in design mode, and subscribes to its mouse and
 * keyboard events. Each WinForms mouse event is raised again as a standard WPF routed mouse event,
 * then as a bubbling Alt routed event built from both the WinForms and the WPF arguments. Key
 * events are raised again only as custom routed events. Public properties and methods forward
 * straight to wrp, mostly through internal virtual_ getter and setter pairs, so wrp is the only
 * holder of state. The routed events live in static fields that the first constructed instance
 * registers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;

using LorlaRel.NDK.WinForms;

namespace LorlaRel.NDK.WPF
{
    /// <summary>
    /// DRAROVEL_ControlAttributes is a component presenting selected layer and its shape records.
    /// </summary>
    public partial class DRAROVEL_ControlAttributes : UserControl
    {
        #region internal

        /// <summary>
        /// The hosted WinForms control that holds all state behind this wrapper. It is assigned
        /// once in the constructor, after InitializeComponent. Every property, method and event
        /// bridge below reads or writes it, so none of them can work before construction has
        /// reached that point.
        /// </summary>
        internal WinForms.DRAROVEL_ControlAttributes wrp ;

        /// <summary>
        /// Getter half of a pair of overloads that differ only in parameter count. The public
        /// ReadOnly property calls this pair instead of touching wrp directly, and the same
        /// getter/setter pattern repeats for each option below.
        /// </summary>
        internal bool virtual_ReadOnly()
        {
            return wrp.ReadOnly;
        }
        /// <summary>
        /// Passes the value to wrp unchanged; this layer does no validation and raises no change
        /// notification.
        /// </summary>
        internal void virtual_ReadOnly(
            bool value
        )
        {
            wrp.ReadOnly = value;
        }

        /// <summary>
        /// Reads AllowNull from wrp; the public AllowNull property is the only caller shown.
        /// </summary>
        internal bool virtual_AllowNull()
        {
            return wrp.AllowNull;
        }
        internal void virtual_AllowNull(
            bool value
        )
        {
            wrp.AllowNull = value;
        }

        /// <summary>
        /// Units and UnitsEPSG are separate settings on wrp. This wrapper stores neither and does
        /// nothing to keep them in step, so any link between the two is handled inside wrp.
        /// </summary>
        internal DRAROVEL_CSUnits virtual_Units()
        {
            return wrp.Units;
        }
        internal void virtual_Units(
            DRAROVEL_CSUnits value
        )
        {
            wrp.Units = value;
        }

        /// <summary>
        /// Returns whatever integer wrp holds; no range check is done here.
        /// </summary>
        internal int virtual_UnitsEPSG()
        {
            return wrp.UnitsEPSG;
        }
        internal void virtual_UnitsEPSG(
            int value
        )
        {
            wrp.UnitsEPSG = value;
        }

        /// <summary>
        /// Same forwarding pattern for IgnoreFldxDefinition, with no value kept on the WPF side.
        /// </summary>
        internal bool virtual_IgnoreFldxDefinition()
        {
            return wrp.IgnoreFldxDefinition;
        }
        internal void virtual_IgnoreFldxDefinition(
            bool value
        )
        {
            wrp.IgnoreFldxDefinition = value;
        }

        /// <summary>
        /// The layout enum comes from the WinForms namespace, so the WPF property exposes the
        /// WinForms type directly.
        /// </summary>
        internal LorlaRel.NDK.WinForms.DRAROVEL_LayoutType virtual_LayoutType()
        {
            return wrp.LayoutType;
        }
        internal void virtual_LayoutType(
            LorlaRel.NDK.WinForms.DRAROVEL_LayoutType value
        )
        {
            wrp.LayoutType = value;
        }

        /// <summary>
        /// Forwarded to wrp; nothing here applies right-to-left settings to the WPF elements.
        /// </summary>
        internal bool virtual_RightToLeftFromTranslation()
        {
            return wrp.RightToLeftFromTranslation;
        }
        internal void virtual_RightToLeftFromTranslation(
            bool value
        )
        {
            wrp.RightToLeftFromTranslation = value;
        }

        /// <summary>
        /// AllowRestructure is stored only in wrp; reading it back always returns wrp's current
        /// value.
        /// </summary>
        internal bool virtual_AllowRestructure()
        {
            return wrp.AllowRestructure;
        }
        internal void virtual_AllowRestructure(
            bool value
        )
        {
            wrp.AllowRestructure = value;
        }

        /// <summary>
        /// Forwarded to wrp, like the ShowInternalFields setting that the public property accesses
        /// directly.
        /// </summary>
        internal bool virtual_ShowVirtualFields()
        {
            return wrp.ShowVirtualFields;
        }
        internal void virtual_ShowVirtualFields(
            bool value
        )
        {
            wrp.ShowVirtualFields = value;
        }

        /// <summary>
        /// Forwarded without clamping, so zero or negative widths reach wrp exactly as given.
        /// </summary>
        internal int virtual_FieldNameColumnWidth()
        {
            return wrp.FieldNameColumnWidth;
        }
        internal void virtual_FieldNameColumnWidth(
            int value
        )
        {
            wrp.FieldNameColumnWidth = value;
        }

        /// <summary>
        /// ShowBtnOk and ShowBtnCancel are independent flags on wrp; setting one does not touch the
        /// other.
        /// </summary>
        internal bool virtual_ShowBtnOk()
        {
            return wrp.ShowBtnOk;
        }
        internal void virtual_ShowBtnOk(
            bool value
        )
        {
            wrp.ShowBtnOk = value;
        }

        internal bool virtual_ShowBtnCancel()
        {
            return wrp.ShowBtnCancel;
        }
        internal void virtual_ShowBtnCancel(
            bool value
        )
        {
            wrp.ShowBtnCancel = value;
        }

        /// <summary>
        /// Cast to object, so the public EventSourceControl property does not expose the type of
        /// wrp.EventSourceControl.
        /// </summary>
        internal object virtual_EventSourceControl()
        {
            return ( object )wrp.EventSourceControl;
        }

        /// <summary>
        /// Builds WPF mouse button arguments from WinForms ones for the primary mouse device.
        /// Right, Middle and Left map to the matching WPF button. Any other value, such as None or
        /// an extra button, falls through to Left. Only the button is carried over; position and
        /// click count are not copied.
        /// </summary>
        internal MouseButtonEventArgs args_converter( System.Windows.Forms.MouseEventArgs e )
        {
            MouseButton btn;

            if ( e.Button == System.Windows.Forms.MouseButtons.Right )
                btn = MouseButton.Right;
            else if ( e.Button == System.Windows.Forms.MouseButtons.Middle )
                btn = MouseButton.Middle;
            else if ( e.Button == System.Windows.Forms.MouseButtons.Left )
                btn = MouseButton.Left;
            else
                btn = MouseButton.Left;

            // The timestamp is DateTime.Now.Ticks cast to int, which keeps only the low 32 bits of
            // the tick count and so may come out negative.
            return new MouseButtonEventArgs(
                           System.Windows.Input.InputManager.Current.PrimaryMouseDevice,
                           ( int )System.DateTime.Now.Ticks,
                           btn
                       );
        }
        /// <summary>
        /// Attaches the handler to this element's WPF handler store under the static routed event.
        /// The public MouseDoubleClickAltEvent add accessor calls this, as each Alt event accessor
        /// below calls its own helper.
        /// </summary>
        internal void MouseDoubleClickAltEventHandler( HostMouseButtonEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            MouseDoubleClickAltRoutedEvent,
                            handler );
        }
        /// <summary>
        /// Detaches through RemoveHandler with the same static routed event that was used to
        /// attach.
        /// </summary>
        internal void MouseDoubleClickAltEventRemover( HostMouseButtonEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                MouseDoubleClickAltRoutedEvent,
                                handler );
        }
        /// <summary>
        /// Same pattern for the mouse-down Alt event.
        /// </summary>
        internal void MouseDownAltEventHandler( HostMouseButtonEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            MouseDownAltRoutedEvent,
                            handler );
        }
        internal void MouseDownAltEventRemover( HostMouseButtonEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                MouseDownAltRoutedEvent,
                                handler );
        }
        /// <summary>
        /// Mouse move uses HostMouseEventHandler, because move arguments carry no button.
        /// </summary>
        internal void MouseMoveAltEventHandler( HostMouseEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            MouseMoveAltRoutedEvent,
                            handler );
        }
        internal void MouseMoveAltEventRemover( HostMouseEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                MouseMoveAltRoutedEvent,
                                handler );
        }
        internal void MouseUpAltEventHandler( HostMouseButtonEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            MouseUpAltRoutedEvent,
                            handler );
        }
        internal void MouseUpAltEventRemover( HostMouseButtonEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                MouseUpAltRoutedEvent,
                                handler );
        }
        /// <summary>
        /// Wheel handlers use HostMouseWheelEventHandler, matching the wheel args raised by
        /// Control_MouseWheel.
        /// </summary>
        internal void MouseWheelAltEventHandler( HostMouseWheelEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            MouseWheelAltRoutedEvent,
                            handler );
        }
        internal void MouseWheelAltEventRemover( HostMouseWheelEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                MouseWheelAltRoutedEvent,
                                handler );
        }

        /// <summary>
        /// Static routed event identifiers shared by all instances. They stay null until the first
        /// instance's constructor registers them, so the helpers above and the raise paths below
        /// depend on at least one constructor having run.
        /// </summary>
        internal static System.Windows.RoutedEvent MouseDoubleClickAltRoutedEvent;
        internal static System.Windows.RoutedEvent MouseDownAltRoutedEvent;
        internal static System.Windows.RoutedEvent MouseMoveAltRoutedEvent;
        internal static System.Windows.RoutedEvent MouseUpAltRoutedEvent;
        internal static System.Windows.RoutedEvent MouseWheelAltRoutedEvent;
        /// <summary>
        /// Raises the standard WPF MouseDoubleClick routed event first, then the Alt event. WPF
        /// listeners therefore see the standard event before the Alt one.
        /// </summary>
        internal void Control_MouseDoubleClick( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            MouseButtonEventArgs args = args_converter( e );
            // The converted args object is reused by setting its RoutedEvent. The same instance is
            // then handed to HostMouseButtonEventArgs.
            args.RoutedEvent = System.Windows.Controls.Control.MouseDoubleClickEvent;
            this.RaiseEvent( args );
            // The Alt args are built from the original WinForms args as well as the WPF ones. This
            // gives handlers access to the WinForms position and click data that args_converter
            // leaves out.
            HostMouseButtonEventArgs args2 = new HostMouseButtonEventArgs( e, args );
            args2.RoutedEvent = DRAROVEL_ControlAttributes.MouseDoubleClickAltRoutedEvent;
            this.RaiseEvent( args2 );
        }
        /// <summary>
        /// Same two-step raise as the double-click bridge, with Mouse.MouseDownEvent as the
        /// standard event.
        /// </summary>
        internal void Control_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            MouseButtonEventArgs args = args_converter( e );
            args.RoutedEvent = System.Windows.Input.Mouse.MouseDownEvent;
            this.RaiseEvent( args );
            HostMouseButtonEventArgs args2 = new HostMouseButtonEventArgs( e, args );
            args2.RoutedEvent = DRAROVEL_ControlAttributes.MouseDownAltRoutedEvent;
            this.RaiseEvent( args2 );
        }
        /// <summary>
        /// Focuses wrp on every WinForms move, before either event is raised. Hovering therefore
        /// gives the hosted control input focus, so its KeyDown, KeyPress and KeyUp events, bridged
        /// below, fire. No button is involved, so plain MouseEventArgs are built here instead of
        /// going through args_converter.
        /// </summary>
        internal void Control_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            wrp.Focus();

            MouseEventArgs args = new System.Windows.Input.MouseEventArgs(
                           System.Windows.Input.InputManager.Current.PrimaryMouseDevice,
                           ( int )System.DateTime.Now.Ticks
                       );
            args.RoutedEvent = System.Windows.Input.Mouse.MouseMoveEvent;
            this.RaiseEvent( args );

            HostMouseEventArgs args2 = new HostMouseEventArgs( e, args );
            args2.RoutedEvent = DRAROVEL_ControlAttributes.MouseMoveAltRoutedEvent;
            this.RaiseEvent( args2 );
        }
        /// <summary>
        /// Same two-step raise, with Mouse.MouseUpEvent as the standard event.
        /// </summary>
        internal void Control_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            MouseButtonEventArgs args = args_converter( e );
            args.RoutedEvent = System.Windows.Input.Mouse.MouseUpEvent;
            this.RaiseEvent( args );
            HostMouseButtonEventArgs args2 = new HostMouseButtonEventArgs( e, args );
            args2.RoutedEvent = DRAROVEL_ControlAttributes.MouseUpAltRoutedEvent;
            this.RaiseEvent( args2 );
        }
        /// <summary>
        /// e.Delta is passed on as the WPF wheel delta unchanged. For example, a WinForms delta of
        /// 120 for one notch arrives as 120 in the WPF event, and -120 arrives as -120.
        /// </summary>
        internal void Control_MouseWheel( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            MouseWheelEventArgs args = new System.Windows.Input.MouseWheelEventArgs(
                           System.Windows.Input.InputManager.Current.PrimaryMouseDevice,
                           ( int )System.DateTime.Now.Ticks,
                           e.Delta
                       );
            args.RoutedEvent = System.Windows.Input.Mouse.MouseWheelEvent;

            this.RaiseEvent( args );

            HostMouseWheelEventArgs args2 = new HostMouseWheelEventArgs( e, args );
            args2.RoutedEvent = DRAROVEL_ControlAttributes.MouseWheelAltRoutedEvent;

            this.RaiseEvent( args2 );
        }

        /// <summary>
        /// Enter and leave are raised only as standard WPF routed events. They have no Alt event
        /// and no WinForms payload, and the WinForms EventArgs is ignored.
        /// </summary>
        internal void Control_MouseEnter( object sender, EventArgs e )
        {
            MouseEventArgs args = new System.Windows.Input.MouseEventArgs(
                           System.Windows.Input.InputManager.Current.PrimaryMouseDevice,
                           ( int )System.DateTime.Now.Ticks
                       );
            args.RoutedEvent = System.Windows.Input.Mouse.MouseEnterEvent;
            this.RaiseEvent( args );

        }

        /// <summary>
        /// Mirrors the enter bridge, with Mouse.MouseLeaveEvent.
        /// </summary>
        internal void Control_MouseLeave( object sender, EventArgs e )
        {
            MouseEventArgs args = new System.Windows.Input.MouseEventArgs(
                           System.Windows.Input.InputManager.Current.PrimaryMouseDevice,
                           ( int )System.DateTime.Now.Ticks
                       );
            args.RoutedEvent = System.Windows.Input.Mouse.MouseLeaveEvent;
            this.RaiseEvent( args );

        }
        /// <summary>
        /// No standard WPF key event is raised for the hosted control, so handlers attach only to
        /// the custom routed events below.
        /// </summary>
        internal void KeyDownEventHandler( KeyRoutedEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            KeyDownRoutedEvent,
                            handler ); ;
        }
        internal void KeyDownEventRemover( KeyRoutedEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                KeyDownRoutedEvent,
                                handler );
        }
        internal void KeyPressEventHandler( KeyPressRoutedEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            KeyPressRoutedEvent,
                            handler );
        }
        internal void KeyPressEventRemover( KeyPressRoutedEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                KeyPressRoutedEvent,
                                handler );
        }
        internal void KeyUpEventHandler( KeyRoutedEventHandler handler )
        {
            this.AddHandler( DRAROVEL_ControlAttributes.
                            KeyUpRoutedEvent,
                            handler );
        }
        internal void KeyUpEventRemover( KeyRoutedEventHandler handler )
        {
            this.RemoveHandler( DRAROVEL_ControlAttributes.
                                KeyUpRoutedEvent,
                                handler );
        }

        /// <summary>
        /// Static routed events for the key bridges. The constructor registers them in the same try
        /// block as the mouse events.
        /// </summary>
        internal static System.Windows.RoutedEvent KeyDownRoutedEvent;
        internal static System.Windows.RoutedEvent KeyPressRoutedEvent;
        internal static System.Windows.RoutedEvent KeyUpRoutedEvent;

        /// <summary>
        /// Copies every WinForms key field into a routed args object, including the incoming
        /// SuppressKeyPress, raises it, then copies SuppressKeyPress back. A WPF handler that sets
        /// it to true therefore stops WinForms from raising KeyPress for this key; without the
        /// copy-back that setting would be lost. Handled on e is never touched.
        /// </summary>
        internal void Control_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            KeyRoutedEventArgs args =
                              new KeyRoutedEventArgs(
                                                        e.Alt,
                                                        e.Control,
                                                        e.KeyCode,
                                                        e.KeyData,
                                                        e.KeyValue,
                                                        e.Modifiers,
                                                        e.Shift,
                                                        e.SuppressKeyPress
                                                    );
            args.RoutedEvent = DRAROVEL_ControlAttributes.KeyDownRoutedEvent;
            this.RaiseEvent( args );
            e.SuppressKeyPress = args.SuppressKeyPress;
        }
        /// <summary>
        /// Only KeyChar is passed on and nothing is copied back, so a WPF handler cannot mark the
        /// WinForms key press as handled through this bridge.
        /// </summary>
        internal void Control_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
        {
            KeyPressRoutedEventArgs args =
                              new KeyPressRoutedEventArgs( e.KeyChar );
            args.RoutedEvent = DRAROVEL_ControlAttributes.KeyPressRoutedEvent;
            this.RaiseEvent( args );
        }
        /// <summary>
        /// Mirrors the key-down bridge, including the SuppressKeyPress copy-back, for KeyUp.
        /// </summary>
        internal void Control_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            KeyRoutedEventArgs args =
                              new KeyRoutedEventArgs(
                                                        e.Alt,
                                                        e.Control,
                                                        e.KeyCode,
                                                        e.KeyData,
                                                        e.KeyValue,
                                                        e.Modifiers,
                                                        e.Shift,
                                                        e.SuppressKeyPress
                                                    );
            args.RoutedEvent = DRAROVEL_ControlAttributes.KeyUpRoutedEvent;
            this.RaiseEvent( args );
            e.SuppressKeyPress = args.SuppressKeyPress;
        }
        #endregion internal

        #region API
        /// <summary>
        /// Reference to a native WinForms control.
        /// </summary>
        [BrowsableAttribute( false )]
        public WinForms.DRAROVEL_ControlAttributes API
        {
            // Returns the same object every wrapper property forwards to. Settings changed through
            // API show up in the wrapper's properties, and the reverse.
            get { return wrp; }
        }
        #endregion API

        #region Events

        /// <summary>
        /// Handle mouse double click event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event HostMouseButtonEventHandler MouseDoubleClickAltEvent {
            // The add and remove accessors go through the internal helpers, so handlers are kept
            // in WPF's routed handler store rather than in a delegate field.
            add    { this.MouseDoubleClickAltEventHandler( value ) ; }
            remove { this.MouseDoubleClickAltEventRemover( value ); }
        }

        /// <summary>
        /// Handle mouse down event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event HostMouseButtonEventHandler MouseDownAltEvent {
            add    { this.MouseDownAltEventHandler( value )     ; }
            remove { this.MouseDownAltEventRemover( value )     ; }
        }

        /// <summary>
        /// Handle mouse move event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event HostMouseEventHandler MouseMoveAltEvent {
            // Same accessor pattern for mouse move, with the button-less handler type.
            add { this.MouseMoveAltEventHandler( value ) ; }
            remove { this.MouseMoveAltEventRemover( value ); }
        }

        /// <summary>
        /// Handle mouse up event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event HostMouseButtonEventHandler MouseUpAltEvent {
            add { this.MouseUpAltEventHandler( value ) ; }
            remove { this.MouseUpAltEventRemover( value ); }
        }

        /// <summary>
        /// Handle mouse wheel event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event HostMouseWheelEventHandler MouseWheelAltEvent {
            // Same accessor pattern for the wheel event.
            add { this.MouseWheelAltEventHandler( value ); }
            remove { this.MouseWheelAltEventRemover( value ); }
        }

        /// <summary>
        /// Handle key down event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event KeyRoutedEventHandler KeyDownEvent
        {
            // Key event accessors follow the same pattern through the key helpers.
            add { this.KeyDownEventHandler( value ); }
            remove { this.KeyDownEventRemover( value ); }
        }

        /// <summary>
        /// Handle key press event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event KeyPressRoutedEventHandler KeyPressEvent
        {
            add { this.KeyPressEventHandler( value ); }
            remove { this.KeyPressEventRemover( value ); }
        }

        /// <summary>
        /// Handle key up event - compatibility with LorlaRel JavaBridge.
        /// </summary>
        public event KeyRoutedEventHandler KeyUpEvent
        {
            add { this.KeyUpEventHandler( value ); }
            remove { this.KeyUpEventRemover( value ); }
        }

        #endregion Events

        /// <summary>
        /// Property used from XMAL.
        /// </summary>
        [DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
        [BrowsableAttribute( false )]
        public object EventSourceControl
        {
            // Read-only, so the value can only come from wrp.
            get { return virtual_EventSourceControl(); }
        }

        public DRAROVEL_ControlAttributes()
        {
            // Runs first, before any routed event registration or WPF setup in this constructor.
            Internal.Initializer.initialize();

            // Written to a global flag, not an instance field, so each new instance overwrites the
            // value that all readers see. The check further down uses it to skip hosting wrp in
            // the designer.
            LorlaRel.NDK.__Global.IsDesignMode
                    = System.ComponentModel.DesignerProperties.GetIsInDesignMode( this );
            // EventManager.RegisterRoutedEvent throws when a name is already registered for the
            // owner type, so only the first instance registers successfully. For later instances
            // the first call throws and the catch swallows it, so the static fields keep the
            // events from the first registration. All eight events use the Bubble strategy.
            try
            {
                DRAROVEL_ControlAttributes.MouseDoubleClickAltRoutedEvent =
                    EventManager.RegisterRoutedEvent( "MouseDoubleClickAltEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( HostMouseButtonEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                       );
                DRAROVEL_ControlAttributes.MouseDownAltRoutedEvent =
                    EventManager.RegisterRoutedEvent( "MouseDownAltEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( HostMouseButtonEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                      );
                DRAROVEL_ControlAttributes.MouseMoveAltRoutedEvent =
                    EventManager.RegisterRoutedEvent( "MouseMoveAltEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( HostMouseEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                       );
                DRAROVEL_ControlAttributes.MouseUpAltRoutedEvent =
                    EventManager.RegisterRoutedEvent( "MouseUpAltEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( HostMouseButtonEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                       );
                DRAROVEL_ControlAttributes.MouseWheelAltRoutedEvent =
                    EventManager.RegisterRoutedEvent( "MouseWheelAltEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( HostMouseWheelEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                       );
                DRAROVEL_ControlAttributes.KeyDownRoutedEvent =
                    EventManager.RegisterRoutedEvent( "KeyDownEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( KeyRoutedEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                       );
                DRAROVEL_ControlAttributes.KeyPressRoutedEvent =
                    EventManager.RegisterRoutedEvent( "KeyPressEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( KeyPressRoutedEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                       );
                DRAROVEL_ControlAttributes.KeyUpRoutedEvent =
                    EventManager.RegisterRoutedEvent( "KeyUpEvent",
                                                        RoutingStrategy.Bubble,
                                                        typeof( KeyRoutedEventHandler ),
                                                        typeof( DRAROVEL_ControlAttributes )
                                                       );
            }
            catch
            {
                // already registered routed events
            }

            // Defaults to 150 by 100 with a one-unit black border. Values set on the element in a
            // consumer's markup are applied after the constructor and replace these.
            this.BorderThickness = new System.Windows.Thickness( 1.0 );
            this.BorderBrush = ( System.Windows.Media.Brush )new System.Windows.Media.SolidColorBrush( System.Windows.Media.Colors.Black );
            this.Width = 150;
            this.Height = 100;
            // Creates the elements declared in the XAML part of this class, including Host, so it
            // must run before Host is used below.
            InitializeComponent();

            // In design mode wrp is still created and wired, but it is never placed in Host.
            wrp = new WinForms.DRAROVEL_ControlAttributes();
            // Turned off so the WPF border set above is the only frame around the hosted control.
            wrp.BorderStyle = System.Windows.Forms.BorderStyle.None;

            if ( !LorlaRel.NDK.__Global.IsDesignMode )
                Host.Child = wrp ;

            // Each subscription bridges one WinForms event to its WPF counterpart. None is ever
            // removed, so wrp and this wrapper stay linked for their whole lifetime.
            wrp.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( Control_MouseDoubleClick );
            wrp.MouseDown        += new System.Windows.Forms.MouseEventHandler( Control_MouseDown );
            wrp.MouseMove        += new System.Windows.Forms.MouseEventHandler( Control_MouseMove );
            wrp.MouseUp          += new System.Windows.Forms.MouseEventHandler( Control_MouseUp );
            wrp.MouseWheel       += new System.Windows.Forms.MouseEventHandler( Control_MouseWheel );
            wrp.MouseEnter       += new System.EventHandler( Control_MouseEnter );
            wrp.MouseLeave       += new System.EventHandler( Control_MouseLeave );
            wrp.KeyDown          += new System.Windows.Forms.KeyEventHandler( Control_KeyDown );
            wrp.KeyPress         += new System.Windows.Forms.KeyPressEventHandler( Control_KeyPress );
            wrp.KeyUp            += new System.Windows.Forms.KeyEventHandler( Control_KeyUp );

        }

        /// <summary>
        /// Clear all content.
        /// </summary>
        public void Clear(
        )
        {
            // Forwards to wrp; whatever content is cleared lives there.
            wrp.Clear();
        }

        /// <summary>
        /// Forces a repaint.
        /// </summary>
        public void Invalidate(
        )
        {
            // Invalidates only the WinForms control; nothing on the WPF side is invalidated.
            wrp.Invalidate();
        }

        /// <summary>
        /// Present a new shape for editing.
        /// </summary>
        /// <param name="_shape">
        /// shape object to be editable
        /// </param>
        public void NewShape(
            DRAROVEL_Shape _shape
        )
        {
            // NewShape and ShowShape both take a shape and differ only in which wrp method they
            // call. No null check is made here, so a null shape reaches wrp as given.
            wrp.NewShape( _shape );
        }

        /// <summary>
        /// Present the attributes of a shape.
        /// </summary>
        /// <param name="_shape">
        /// shape object to be editable
        /// </param>
        public void ShowShape(
            DRAROVEL_Shape _shape
        )
        {
            wrp.ShowShape( _shape );
        }

        /// <summary>
        /// Show first shape from selection.
        /// </summary>
        /// <param name="_layer">
        /// layer
        /// </param>
        public void ShowSelected(
            DRAROVEL_LayerVector _layer
        )
        {
            // The layer is passed through unchanged; choosing the first selected shape happens
            // inside wrp.
            wrp.ShowSelected( _layer );
        }

        /// <summary>
        /// Cancel any changes.
        /// </summary>
        public void CancelChanges(
        )
        {
            // Forwards to wrp; this wrapper keeps no copy of pending edits to discard.
            wrp.CancelChanges();
        }

        /// <summary>
        /// Save all values to shape.
        /// </summary>
        /// <returns>
        /// True if changes were saved to the shape.
        /// </returns>
        public bool SaveChanges(
        )
        {
            // The result comes straight from wrp; this wrapper adds no state of its own.
            return wrp.SaveChanges();
        }

        /// <summary>
        /// Copy attributes in clipboard.
        /// </summary>
        public void CopyToClipboard()
        {
            // Clipboard access happens inside wrp.
            wrp.CopyToClipboard() ;
        }

        #region DependencyProperty

        #region Units
        /// <summary>
        /// Provides UnitsDProperty for GIS.
        /// </summary>
        [BrowsableAttribute( false )]
        [DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
        public DRAROVEL_CSUnits Units
        {
            // Each access reads or writes wrp. The wrapper caches nothing, so the value returned
            // is always the one wrp holds. Units is hidden from the property grid and from
            // designer serialization, so a design surface neither shows nor saves it.
            get { return virtual_Units(); }
            set { virtual_Units( value); }
        }
        #endregion Units

        #region UnitsEPSG
        /// <summary>
        /// Provides UnitsEPSGDProperty for GIS.
        /// </summary>
        [BrowsableAttribute( false )]
        [DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
        public int UnitsEPSG
        {
            // Hidden from designers in the same way as Units, so it must be set in code.
            get { return virtual_UnitsEPSG(); }
            set { virtual_UnitsEPSG( value ); }
        }
        #endregion UnitsEPSG

        #region AllowNull
        /// <summary>
        /// Provides AllowNullDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( false )]
        public bool AllowNull
        {
            // DefaultValue only tells designers which value counts as unchanged; the actual
            // starting value is whatever wrp reports.
            get { return virtual_AllowNull(); }
            set { virtual_AllowNull( value); }
        }
        #endregion AllowNull

        #region AllowRestructure
        /// <summary>
        /// Provides AllowRestructureDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( true )]
        public bool AllowRestructure
        {
            get { return virtual_AllowRestructure() ; }
            set { virtual_AllowRestructure( value); }
        }
        #endregion AllowRestructure

        #region FieldNameColumnWidth
        /// <summary>
        /// Provides FieldNameColumnWidthDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( 80 )]
        public int FieldNameColumnWidth
        {
            // The designer treats 80 as the unchanged value; wrp receives any other value exactly
            // as given.
            get { return virtual_FieldNameColumnWidth() ; }
            set { virtual_FieldNameColumnWidth(value ); }
        }
        #endregion FieldNameColumnWidth

        #region IgnoreFldxDefinition
        /// <summary>
        /// Provides IgnoreFldxDefinitionDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( false )]
        public bool IgnoreFldxDefinition
        {
            get { return virtual_IgnoreFldxDefinition() ; }
            set { virtual_IgnoreFldxDefinition(value ); }
        }
        #endregion IgnoreFldxDefinition

        #region LayoutType
        /// <summary>
        /// Provides LayoutTypeDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( LorlaRel.NDK.WinForms.DRAROVEL_LayoutType.TwoColumns )]
        public LorlaRel.NDK.WinForms.DRAROVEL_LayoutType LayoutType
        {
            // The designer treats TwoColumns as the unchanged value; the live value is read from
            // wrp on every access.
            get { return virtual_LayoutType() ; }
            set { virtual_LayoutType(value) ; }
        }
        #endregion LayoutType

        #region RightToLeftFromTranslation
        /// <summary>
        /// Provides RightToLeftFromTranslationDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( typeof( bool ), "False" )]
        public bool RightToLeftFromTranslation
        {
            // Here the default is given as a string that the attribute converts to bool, which
            // yields false, the same as the plain bool form used by the other properties.
            get { return virtual_RightToLeftFromTranslation() ; }
            set { virtual_RightToLeftFromTranslation(value ); }
        }
        #endregion RightToLeftFromTranslation

        #region ReadOnly
        /// <summary>
        /// Provides ReadOnlyDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( false )]
        public bool ReadOnly
        {
            // Forwarded through the virtual_ReadOnly pair; whatever the flag disables is enforced
            // inside wrp.
            get { return virtual_ReadOnly(); }
            set { virtual_ReadOnly( value); }
        }
        #endregion ReadOnly

        #region ShowBtnCancel
        /// <summary>
        /// Provides ShowBtnCancelDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( true )]
        public bool ShowBtnCancel
        {
            // Forwarded to wrp.ShowBtnCancel.
            get { return virtual_ShowBtnCancel() ; }
            set { virtual_ShowBtnCancel(value ); }
        }
        #endregion ShowBtnCancel

        #region ShowBtnOk
        /// <summary>
        /// Provides ShowBtnOkDProperty for GIS.
        /// </summary>
        [DefaultValueAttribute( true )]
        public bool ShowBtnOk
        {
            // Forwarded to wrp.ShowBtnOk.
            get { return virtual_ShowBtnOk() ; }
            set { virtual_ShowBtnOk(value) ; }
        }
        #endregion ShowBtnOk

        #region ShowInternalFields
        /// <summary>
        /// Provides ShowInternalFields for GIS.
        /// </summary>
        [DefaultValueAttribute( true )]
        public bool ShowInternalFields
        {
            // Unlike its neighbours, this property reads and writes wrp directly instead of
            // through a virtual_ pair; the forwarding effect is the same.
            get { return wrp.ShowInternalFields; }
            set { wrp.ShowInternalFields = value; }
        }
        #endregion ShowInternalFields

        #region ShowVirtualFields
        /// <summary>
        /// Provides ShowVirtualFields for GIS.
        /// </summary>
        [DefaultValueAttribute( true )]
        public bool ShowVirtualFields
        {
            // Sits beside ShowInternalFields; each one toggles a separate setting on wrp.
            get { return virtual_ShowVirtualFields() ; }
            set { virtual_ShowVirtualFields(value) ; }
        }
        #endregion ShowVirtualFields

        #endregion DependencyProperty
    }
}
