/*
 * Adapts a TListSortCompare delegate to IComparer<T> for List sorting, and defines a pluggable
 * timer. DRAROVEL_TimerAbstract exposes public properties and an OnTimer event backed by protected
 * abstract accessors. A DRAROVEL_TimerFactory builds concrete instances. DRAROVEL_Timer gets one
 * from the global __Global.TimerHelper factory when it is constructed, forwards every property and
 * event add/remove to it, and releases it through RTL.__Global.FreeObject on Dispose.
 */
namespace LorlaRel.RTL {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Timers;
    using Microsoft.Win32;

	/// <inheritdoc/>
	public class T_listSortCompareWrapper<
		T
	> : IComparer<
		T
	> {

		/// <inheritdoc/>
		internal TListSortCompare FComparer;

		/// <inheritdoc/>
		public T_listSortCompareWrapper(
			TListSortCompare _comparer
		) {
			{
				this.FComparer = _comparer;
			}
		}

		/// <inheritdoc/>
		public int Compare(
			T _item1 ,
			T _item2
		) {
			// With no comparer the result stays 0, so every pair compares as equal.
			int Result = default( int );

			{
				if ( this.FComparer != null ) {
					Result = this.FComparer.Invoke( _item1 ,  _item2 ) ;
				}
			}

			return Result;
		}

	}

	/// <inheritdoc/>
	public abstract class DRAROVEL_TimerAbstract {

		/// <inheritdoc/>
		protected internal abstract Object fget_NativeTimer();

		/// <inheritdoc/>
		protected internal abstract bool fget_Enabled();

		/// <inheritdoc/>
		protected internal abstract void fset_Enabled(
			bool _value
		);

		/// <inheritdoc/>
		protected internal abstract uint fget_Interval();

		/// <inheritdoc/>
		protected internal abstract void fset_Interval(
			uint _value
		);

		/// <inheritdoc/>
		protected internal abstract void fadd_OnTimer(
			TNotifyEvent _value
		);

		/// <inheritdoc/>
		protected internal abstract void fremove_OnTimer(
			TNotifyEvent _value
		);

		/// <inheritdoc/>
		protected internal DRAROVEL_TimerAbstract(
		) {
		}

		/// <inheritdoc/>
		public Object NativeTimer {
			// Each public member only forwards to its abstract accessor, so a concrete timer
			// supplies all behavior through the fget_/fset_/fadd_/fremove_ overrides.
			get {
				return fget_NativeTimer();
			}
		}

		/// <inheritdoc/>
		public bool Enabled {
			get {
				return fget_Enabled();
			}
			set {
				fset_Enabled( value ) ;
			}
		}

		/// <inheritdoc/>
		public uint Interval {
			get {
				return fget_Interval();
			}
			set {
				fset_Interval( value ) ;
			}
		}

		/// <inheritdoc/>
		public event TNotifyEvent OnTimer {
			add {
				fadd_OnTimer( value ) ;
			}
			remove {
				fremove_OnTimer( value ) ;
			}
		}

	}

	/// <inheritdoc/>
	public abstract class DRAROVEL_TimerFactory {

		/// <inheritdoc/>
		public abstract DRAROVEL_TimerAbstract DoCreate();

		/// <inheritdoc/>
		protected internal DRAROVEL_TimerFactory(
		) {
		}

	}

	/// <inheritdoc/>
	public class DRAROVEL_Timer : System.IDisposable {

		/// <inheritdoc/>
		internal DRAROVEL_TimerAbstract FTimer;

		/// <inheritdoc/>
		protected internal Object fget_NativeTimer() {
			Object Result = default( Object );

			{
				// Returns the native timer held by the wrapped DRAROVEL_TimerAbstract.
				Result = this.FTimer.NativeTimer;
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal bool fget_Enabled() {
			bool Result = default( bool );

			{
				// The accessors dereference FTimer without a check, so a null FTimer makes them
				// throw NullReferenceException.
				Result = this.FTimer.Enabled ;
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_Enabled(
			bool _value
		) {
			{
				this.FTimer.Enabled = _value;
			}
		}

		/// <inheritdoc/>
		protected internal uint fget_Interval() {
			uint Result = default( uint );

			{
				Result = this.FTimer.Interval ;
			}
			return Result;
		}

		/// <inheritdoc/>
		protected internal void fset_Interval(
			uint _value
		) {
			{
				this.FTimer.Interval = _value;
			}
		}

		/// <inheritdoc/>
		protected internal void fadd_OnTimer(
			TNotifyEvent _value
		) {
			{
				// Handlers live on the wrapped timer, so removing one through this wrapper needs
				// the same delegate that was added.
				this.FTimer.OnTimer += _value ;
			}
		}

		/// <inheritdoc/>
		protected internal void fremove_OnTimer(
			TNotifyEvent _value
		) {
			{
				this.FTimer.OnTimer -= _value ;
			}
		}

		/// <inheritdoc/>
		protected internal void Dispose() {
			// FreeObject takes a ref Object, so FTimer is copied into a local and freed. Whatever
			// FreeObject leaves in that local is stored back through an as-cast, and anything that
			// is not a DRAROVEL_TimerAbstract becomes null.
			System.Object oTmp;

			if ( this.FTimer != null ) {
				oTmp = this.FTimer ;
				RTL.__Global.FreeObject( ref oTmp) ;
				this.FTimer = oTmp as DRAROVEL_TimerAbstract ;
			}
		}

		/// <inheritdoc/>
		void System.IDisposable.Dispose() {
			// This is the public route to the protected internal Dispose, so code outside the
			// assembly releases the timer with a using block or an IDisposable cast.
			Dispose();
		}

		/// <inheritdoc/>
		public DRAROVEL_Timer() {
			{
				// The concrete timer comes from the global factory, so that factory must be set up
				// before any DRAROVEL_Timer is constructed.
				this.FTimer = __Global.TimerHelper.DoCreate() ;
			}
		}

		/// <inheritdoc/>
		public Object NativeTimer {
			get {
				DRAROVEL_Timer self = this;

				return self.fget_NativeTimer();
			}
		}

		/// <inheritdoc/>
		public bool Enabled {
			get {
				DRAROVEL_Timer self = this;

				return self.fget_Enabled();
			}
			set {
				DRAROVEL_Timer self = this;

				self.fset_Enabled( value ) ;
			}
		}

		/// <inheritdoc/>
		public uint Interval {
			get {
				DRAROVEL_Timer self = this;

				return self.fget_Interval();
			}
			set {
				DRAROVEL_Timer self = this;

				self.fset_Interval( value ) ;
			}
		}

		/// <inheritdoc/>
		public event TNotifyEvent OnTimer {
			add {
				DRAROVEL_Timer self = this;

				self.fadd_OnTimer( value ) ;
			}
			remove {
				DRAROVEL_Timer self = this;

				self.fremove_OnTimer( value ) ;
			}
		}

	}

}
