//=============================================================================
// LorlaRel NDK WPF classes
// WPF dedicated classes/methods
//=============================================================================
using System;
using System.IO.Compression;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Resources;
using System.Runtime.InteropServices;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WPF
{
	/// <summary>
	/// DRAROVEL_EditorPointChangeRoutedEventArgs class.
	/// </summary>
	public class DRAROVEL_EditorPointChangeRoutedEventArgs : RoutedEventArgs
	{

		/// <summary>
		/// Ptg and Proj share the same type but play different roles. Ptg is the point as given,
		/// and Proj is the value the handlers may alter.
		/// </summary>
		internal DRAROVEL_Point3D _ptg;
		internal DRAROVEL_EditorOperation _operation;
 		/// <summary>
 		/// Proj is the only writable value here. A handler may overwrite the resulting point, and
 		/// the raiser must read it after the handlers run for the change to take effect. Ptg and
 		/// Operation stay fixed.
 		/// </summary>
 		internal DRAROVEL_Point3D _proj;

		/// <summary>
		/// Constructor of the DRAROVEL_EditorPointChangeRoutedEventArgs class.
		/// </summary>
		/// <param name="_event">Associated routed event</param>
		/// <param name="_ptg">Ptg</param>
		/// <param name="_operation">Operation</param>
		/// <param name="_proj">Proj</param>
		public DRAROVEL_EditorPointChangeRoutedEventArgs (RoutedEvent _event, DRAROVEL_Point3D _ptg, DRAROVEL_EditorOperation _operation, DRAROVEL_Point3D _proj)
			: base (_event)
		{
			this._ptg = _ptg;
			this._operation = _operation;
			this._proj = _proj;
		}

		/// <summary>
		/// Point.
		/// </summary>
		public DRAROVEL_Point3D Ptg { get { return _ptg; } }

		/// <summary>
		/// Operation performed on the point.
		/// </summary>
		public DRAROVEL_EditorOperation Operation { get { return _operation; } }

		/// <summary>
		/// Changed point.
		/// </summary>
		public DRAROVEL_Point3D Proj { get { return _proj; } set { _proj = value; } }

	}

	/// <summary>
	/// DRAROVEL_EditorPointEditingRoutedEventArgs class.
	/// </summary>
	public class DRAROVEL_EditorPointEditingRoutedEventArgs : RoutedEventArgs
	{

		internal DRAROVEL_Point3D _ptg;
		/// <summary>
		/// Point is writable so a handler can move the screen position being edited. Ptg stays as
		/// passed in.
		/// </summary>
		internal System.Drawing.Point _pt;

		/// <summary>
		/// Constructor of the DRAROVEL_EditorPointEditingRoutedEventArgs class.
		/// </summary>
		/// <param name="_event">Associated routed event</param>
		/// <param name="_ptg">Ptg</param>
		/// <param name="_pt">Point</param>
		public DRAROVEL_EditorPointEditingRoutedEventArgs (RoutedEvent _event, DRAROVEL_Point3D _ptg, System.Drawing.Point _pt)
			: base (_event)
		{
			this._ptg = _ptg;
			this._pt = _pt;
		}

		/// <summary>
		/// Ptg.
		/// </summary>
		public DRAROVEL_Point3D Ptg { get { return _ptg; } }

		/// <summary>
		/// Point.
		/// </summary>
		public System.Drawing.Point Point { get { return _pt; } set { _pt = value; } }

	}

	/// <summary>
	/// DRAROVEL_RendererRoutedEventArgs class.
	/// </summary>
	public class DRAROVEL_RendererRoutedEventArgs : RoutedEventArgs
	{

		/// <summary>
		/// Renderer and draw mode are handed to handlers as received. Handlers draw through this
		/// renderer within the pass that raised the event.
		/// </summary>
		internal DRAROVEL_RendererAbstract _renderer;
		internal DRAROVEL_DrawMode _mode;

		/// <summary>
		/// Constructor of the DRAROVEL_RendererRoutedEventArgs class.
		/// </summary>
		/// <param name="_event">Associated routed event</param>
		/// <param name="_renderer">Renderer</param>
		/// <param name="_mode">Draw mode</param>
		public DRAROVEL_RendererRoutedEventArgs (RoutedEvent _event, DRAROVEL_RendererAbstract _renderer, DRAROVEL_DrawMode _mode)
			: base (_event)
		{
			this._renderer = _renderer;
			this._mode = _mode;
		}

		/// <summary>
		/// Renderer.
		/// </summary>
		public DRAROVEL_RendererAbstract Renderer { get { return _renderer; } }

		/// <summary>
		/// Draw mode.
		/// </summary>
		public DRAROVEL_DrawMode DrawMode { get { return _mode; } }

	}

	/// <summary>
	/// DRAROVEL_PaintRoutedEventArgs class.
	/// </summary>
	public class DRAROVEL_PaintRoutedEventArgs : RoutedEventArgs
	{

		/// <summary>
		/// The context is untyped, so handlers must cast it to whatever the raising control passes.
		/// A wrong cast fails only at run time.
		/// </summary>
		internal Object _context;

		/// <summary>
		/// Constructor of the DRAROVEL_PaintRoutedEventArgs class.
		/// </summary>
		/// <param name="_event">Associated routed event</param>
		/// <param name="_context">Context</param>
		public DRAROVEL_PaintRoutedEventArgs (RoutedEvent _event, Object _context)
			: base (_event)
		{
			this._context = _context;
		}

		/// <summary>
		/// Context object.
		/// </summary>
		public object Context { get { return _context; } }

	}

    /// <summary>
    /// DRAROVEL_TapRoutedEventArgs class.
    /// </summary>
    public class DRAROVEL_TapRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Button and modifiers use WPF input types, unlike KeyRoutedEventArgs, which carries
        /// Windows Forms key types.
        /// </summary>
        internal MouseButton _button;
        internal ModifierKeys _shifts;
        /// <summary>
        /// Coordinates are doubles, matching WPF positions rather than the integer
        /// System.Drawing.Point used by the editing args.
        /// </summary>
        internal double _x;
        internal double _y;

        /// <summary>
        /// Constructor of the DRAROVEL_TapRoutedEventArgs class.
        /// </summary>
        /// <param name="_event">Associated routed event</param>
        /// <param name="_button">Clicked button</param>
        /// <param name="_shifts">Modifiers</param>
        /// <param name="_x">X mouse coordinate</param>
        /// <param name="_y">Y mouse coordinate</param>
        public DRAROVEL_TapRoutedEventArgs(RoutedEvent _event, MouseButton _button, ModifierKeys _shifts, double _x, double _y)
            : base(_event)
        {
            this._button = _button;
            this._shifts = _shifts;
            this._x = _x;
            this._y = _y;
        }

        /// <summary>
        /// Pressed button.
        /// </summary>
        public MouseButton Button { get { return _button; } }

        /// <summary>
        /// State of shift, alt and ctrl keys.
        /// </summary>
        public ModifierKeys ShiftState { get { return _shifts; } }

        /// <summary>
        /// X mouse position.
        /// </summary>
        public double X { get { return _x; } }

        /// <summary>
        /// Y mouse position.
        /// </summary>
        public double Y { get { return _y; } }
    }

	/// <summary>
	/// Keyboard related event arguments.
	/// </summary>
	public class KeyRoutedEventArgs : RoutedEventArgs
	{

		/// <summary>
		/// Alt, Control and Shift are separate copies of what Modifiers also encodes. Nothing here
		/// checks that the two agree.
		/// </summary>
		internal bool _alt;
		internal bool _ctrl;
		/// <summary>
		/// KeyCode, KeyData and Modifiers are stored as given, with nothing deriving one from
		/// another. Callers must keep them consistent, for example KeyData equal to KeyCode
		/// combined with Modifiers.
		/// </summary>
		internal System.Windows.Forms.Keys _keyc;
		internal System.Windows.Forms.Keys _keyd;
		internal int _keyv;
		internal System.Windows.Forms.Keys _mods;
		internal bool _shft;
		/// <summary>
		/// This is the only writable field here. A handler sets it and the raiser reads it back
		/// afterwards to decide whether the key goes on to the control.
		/// </summary>
		internal bool _supp;

		/// <summary>
		/// Constructor of the KeyRoutedEventArgs class.
		/// </summary>
		public KeyRoutedEventArgs (bool _alt, bool _ctrl, System.Windows.Forms.Keys _keyc, System.Windows.Forms.Keys _keyd,
			int _keyv, System.Windows.Forms.Keys _mods, bool _shft, bool _supp)		 
		{
			// This constructor passes no RoutedEvent to the base, so RoutedEvent must be assigned
			// before the args are raised. WPF refuses to raise args without one.
			this._alt = _alt;
			this._ctrl = _ctrl;
			this._keyc = _keyc;
			this._keyd = _keyd;
			this._keyv = _keyv;
			this._mods = _mods;
			this._shft = _shft;
			this._supp = _supp;
		}

		/// <summary>
		/// Indicates whether the ALT key was pressed.
		/// </summary>
		public bool Alt { get { return _alt; } }

		/// <summary>
		/// Indicates whether the CTRL key was pressed.
		/// </summary>
		public bool Control { get { return _ctrl; } }

		/// <summary>
		/// Key code for the event, stored in the low-order word.
		/// </summary>
		public System.Windows.Forms.Keys KeyCode { get { return _keyc; } }

		/// <summary>
		/// Keyboard flags, stored in the high-order word.
		/// </summary>
		public System.Windows.Forms.Keys KeyData { get { return _keyd; } }

		/// <summary>
		/// Virtual key code.
		/// </summary>
		public int KeyValue { get { return _keyv; } }

		/// <summary>
		/// Modifier flags (Shift, Control or Alt) for the key event.
		/// </summary>
		public System.Windows.Forms.Keys Modifiers { get { return _mods; } }

		/// <summary>
		/// Get a value indicating whether the SHIFT key was pressed.
		/// </summary>
		public bool Shift { get { return _shft; } }

		/// <summary>
		/// In a handler for the KeyWPF event this property whether the key event should be passed on to the control.
		/// </summary>
		public bool SuppressKeyPress { get { return _supp; } set { _supp = value; } }

	}

	/// <summary>
	/// KeyPressWPF event related arguments.
	/// </summary>
	public class KeyPressRoutedEventArgs : RoutedEventArgs
	{
		/// <summary>
		/// The character is writable so a handler can replace the typed character before the raiser
		/// reads it back.
		/// </summary>
		internal char _char;

		/// <summary>
		/// Constructor of the KeyPressRoutedEventArgs class.
		/// </summary>
		/// <param name="_char">Key char</param>
		public KeyPressRoutedEventArgs (
			char _char
		)
		{
			this._char = _char;
		}

		/// <summary>
		/// Gets or sets the key char.
		/// </summary>
		public char KeyChar
		{
			get { return _char; }
			set { _char = value; }
		}

	}

	/// <summary>
	/// HostMouse event related arguments.
	/// </summary>
	public class HostMouseEventArgs : RoutedEventArgs
	{
		/// <summary>
		/// Mouse-specific data for this event.
		/// </summary>
		protected internal System.Windows.Forms.MouseEventArgs cargs;
		/// <summary>
		/// Mouse-specific data for this event.
		/// </summary>
		protected internal System.Windows.Input.MouseEventArgs hargs;

        /// <summary>
        /// Every host getter dereferences hargs directly, so these args are usable only when a host
        /// event was supplied. Only the click count and delta tolerate a missing cargs.
        /// </summary>
        internal InputDevice GetDevice()
		{
            InputDevice _result = hargs.Device;
			return _result;
		}

        internal MouseButtonState GetLeftButton()
		{
			MouseButtonState _result = hargs.LeftButton;
			return _result;
		}

        internal MouseButtonState GetMiddleButton()
		{
			MouseButtonState _result = hargs.MiddleButton;
			return _result;
		}

        internal MouseDevice GetMouseDevice()
		{
			MouseDevice _result = hargs.MouseDevice;
			return _result;
		}

        internal MouseButtonState GetRightButton()
		{
			MouseButtonState _result = hargs.RightButton;
			return _result;
		}

        internal StylusDevice GetStylusDevice()
		{
			StylusDevice _result = hargs.StylusDevice;
			return _result;
		}

        internal int GetTimeStamp()
		{
			int _result = hargs.Timestamp;
			return _result;
		}

        internal MouseButtonState GetXButton1()
		{
			MouseButtonState _result = hargs.XButton1;
			return _result;
		}

        internal MouseButtonState GetXButton2()
		{
			MouseButtonState _result = hargs.XButton2;
			return _result;
		}

		/// <summary>
		/// Constructor of the HostMouseEventArgs class.
		/// </summary>
		/// <param name="_hargs">Host mouse event arguments</param>
		public HostMouseEventArgs (MouseEventArgs _hargs)
		 
		{
			// This overload leaves cargs null, so ClickCount and Delta will report 0 for args
			// built this way even when the host event carried clicks or wheel motion.
			this.cargs = null;
			this.hargs = _hargs;
		}

		/// <summary>
		/// Constructor of the HostMouseEventArgs class.
		/// </summary>
		/// <param name="_cargs">Control mouse event arguments</param>
		/// <param name="_hargs">Host mouse event arguments</param>
		public HostMouseEventArgs (System.Windows.Forms.MouseEventArgs _cargs, MouseEventArgs _hargs)
		 
		{
			// Both toolkits' args are kept side by side. Host state such as buttons, devices and
			// timestamp comes from hargs, while clicks and delta come from cargs.
			this.cargs = _cargs;
			this.hargs = _hargs;
		}

		/// <summary>
		/// Gets a value indicating the input device that generated the input event.
		/// </summary>
        public InputDevice Device
		{
			get { return  GetDevice(); }
		}

		/// <summary>
		/// Gets the state of the left mouse button.
		/// </summary>
		public MouseButtonState LeftButton
		{
			get { return  GetLeftButton(); }
		}

		/// <summary>
		/// Gets the state of the middle mouse button.
		/// </summary>
		public MouseButtonState MiddleButton
		{
			get { return  GetMiddleButton(); }
		}

		/// <summary>
		/// Gets the MouseDevice that generated the input event.
		/// </summary>
		public MouseDevice MouseDevice
		{
			get { return  GetMouseDevice(); }
		}

		/// <summary>
		/// Gets the state of the right mouse button.
		/// </summary>
		public MouseButtonState RightButton
		{
			get { return  GetRightButton(); }
		}

		/// <summary>
		/// Gets the StylusDevice that generated the input event.
		/// </summary>
		public StylusDevice StylusDevice
		{
			get { return  GetStylusDevice(); }
		}

		/// <summary>
		/// Gets the time that the input event occurred.
		/// </summary>
		public int TimeStamp
		{
			get { return  GetTimeStamp(); }
		}

		/// <summary>
		/// Gets the state of the first extended button on the mouse.
		/// </summary>
		public MouseButtonState XButton1
		{
			get { return  GetXButton1(); }
		}

		/// <summary>
		/// Gets the state of the second extended button on the mouse.
		/// </summary>
		public MouseButtonState XButton2
		{
			get { return  GetXButton2(); }
		}

	}

	/// <summary>
	/// HostMouseButton event related arguments.
	/// </summary>
	public class HostMouseButtonEventArgs : HostMouseEventArgs
	{

        internal MouseButtonState GetButtonState()
		{
			// The 'as' cast gives null unless hargs is a MouseButtonEventArgs, so ButtonState and
			// ChangedButton then throw. These args must be built from a real button event.
			MouseButtonState _result = (hargs as MouseButtonEventArgs).ButtonState;
			return _result;
		}

        internal MouseButton GetChangedButton()
		{
			// The same cast rule as ButtonState applies. A move or wheel event passed in here
			// cannot supply a changed button.
			MouseButton _result = (hargs as MouseButtonEventArgs).ChangedButton;
			return _result;
		}

        internal int GetClickCount()
		{
			int _result = 0;
			// The click count comes only from the Windows Forms args. With host-only construction
			// this is 0, which is outside the documented 1, 2, and so on range.
			if (cargs == null) _result = 0; else _result = cargs.Clicks;
			return _result;
		}

		/// <summary>
		/// Constructor of the HostMouseButtonEventArgs class.
		/// </summary>
		/// <param name="_hargs">Host mouse event arguments</param>
		public HostMouseButtonEventArgs (MouseEventArgs _hargs) : base (_hargs)
		 
		{
		}

		/// <summary>
		/// Constructor of the HostMouseButtonEventArgs class.
		/// </summary>
		/// <param name="_cargs">Control mouse event arguments</param>
		/// <param name="_hargs">Host mouse event arguments</param>
		public HostMouseButtonEventArgs (System.Windows.Forms.MouseEventArgs _cargs, MouseEventArgs _hargs) : base (_cargs, _hargs)
		 
		{
		}

		/// <summary>
		/// Gets the state of the button that raised this event.
		/// </summary>
        public MouseButtonState ButtonState
		{
			get { return  GetButtonState(); }
		}

		/// <summary>
		/// Gets the button that raised the event.
		/// </summary>
		public MouseButton ChangedButton
		{
			get { return  GetChangedButton(); }
		}

		/// <summary>
		/// Gets a value indicating the number of clicks (1 for one click, 2 for double-click, and so on).
		/// </summary>
		public int ClickCount
		{
			get { return  GetClickCount(); }
		}

	}

	/// <summary>
	/// HostMouseWheel event related arguments.
	/// </summary>
	public class HostMouseWheelEventArgs : HostMouseEventArgs
	{

        internal int GetDelta()
		{
			int _result = 0;
			// Wheel delta is taken only from the Windows Forms args. Host-only construction yields
			// 0, so a zoom handler cannot tell "no wheel data" from "no rotation".
			if (cargs == null) _result = 0; else _result = cargs.Delta;
			return _result;
		}

		/// <summary>
		/// Constructor of the HostMouseWheelEventArgs class.
		/// </summary>
		/// <param name="_hargs">Host mouse event arguments</param>
		public HostMouseWheelEventArgs (MouseEventArgs _hargs) : base (_hargs)
		 
		{
		}

		/// <summary>
		/// Constructor of the HostMouseWheelEventArgs class.
		/// </summary>
		/// <param name="_cargs">Control mouse event arguments</param>
		/// <param name="_hargs">Host mouse event arguments</param>
		public HostMouseWheelEventArgs (System.Windows.Forms.MouseEventArgs _cargs, MouseEventArgs _hargs) : base (_cargs, _hargs)
		 
		{
		}

		/// <summary>
		/// Gets a signed count of the number of detents the wheel has rotated.
		/// </summary>
		public int Delta
		{
			get { return  GetDelta(); }
		}

	}

}
