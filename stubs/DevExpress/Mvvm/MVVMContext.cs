// Stand-in for DevExpress.Utils.MVVM (DevExpress MVVM framework): the MVVMContext component and its fluent API
// (property bindings, triggers, commands and event-to-command), working over INotifyPropertyChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Utils.MVVM
{
	/// <summary>Holds the view model of a view and hands out the fluent API that binds the view to it.</summary>
	public class MVVMContext : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }

		private object _viewModel;

		public MVVMContext() { }
		public MVVMContext(IContainer container) { container?.Add(this); }

		public ContainerControl ContainerControl { get; set; }
		public Type ViewModelType { get; set; }

		public bool IsDesignMode => Site?.DesignMode ?? false;

		public void SetViewModel(Type viewModelType, object viewModel)
		{
			ViewModelType = viewModelType;
			_viewModel = viewModel;
		}

		/// <summary>The view model set, or a new POCO view model of ViewModelType when none was set.</summary>
		public TViewModel GetViewModel<TViewModel>()
		{
			if (_viewModel == null && ViewModelType != null)
				_viewModel = ViewModelSource.Create(ViewModelType);
			return (TViewModel)_viewModel;
		}

		public MVVMContextFluentAPI<TViewModel> OfType<TViewModel>() where TViewModel : class
			=> new MVVMContextFluentAPI<TViewModel>(this);

		internal List<IDisposable> Bindings { get; } = new List<IDisposable>();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (var b in Bindings) b.Dispose();
				Bindings.Clear();
			}
			base.Dispose(disposing);
		}
	}

	public class MVVMContextFluentAPI<TViewModel> where TViewModel : class
	{
		private readonly MVVMContext _context;

		internal MVVMContextFluentAPI(MVVMContext context) { _context = context; }

		public TViewModel ViewModel => _context.GetViewModel<TViewModel>();

		/// <summary>
		/// Keeps the target property equal to the view-model path; value properties of editors
		/// (EditValue, Checked, Value, IsOn, text of a text box) also write back.
		/// </summary>
		public IDisposable SetBinding<TTarget, TTargetValue, TSourceValue>(TTarget target, Expression<Func<TTarget, TTargetValue>> propertySelector, Expression<Func<TViewModel, TSourceValue>> sourcePropertySelector)
			where TTarget : class
		{
			var targetPath = ExpressionHelper.GetMemberPath(propertySelector.Body);
			var sourcePath = ExpressionHelper.GetMemberPath(sourcePropertySelector.Body);
			var binding = new PropertyBinding(ViewModel, sourcePath, target, (PropertyInfo)targetPath.Last(), FindUiControl(target));
			_context.Bindings.Add(binding);
			return binding;
		}

		/// <summary>Calls the action each time the view-model property changes.</summary>
		public IDisposable SetTrigger<TValue>(Expression<Func<TViewModel, TValue>> propertySelector, Action<TValue> triggerAction)
		{
			var path = ExpressionHelper.GetMemberPath(propertySelector.Body);
			var trigger = new PathObserver(ViewModel, path, value => Marshal(() => triggerAction((TValue)ExpressionHelper.ConvertTo(value, typeof(TValue)))));
			_context.Bindings.Add(trigger);
			return trigger;
		}

		/// <summary>
		/// Clicking the control runs the method; a Can&lt;Method&gt; method of the view model, and a still
		/// running asynchronous call, switch the control off.
		/// </summary>
		public void BindCommand(Control control, Expression<Action<TViewModel>> commandSelector)
		{
			var call = (MethodCallExpression)ExpressionHelper.StripConvert(commandSelector.Body);
			var vm = ViewModel;
			var canMethod = typeof(TViewModel).GetMethod("Can" + call.Method.Name, BindingFlags.Instance | BindingFlags.Public, null,
				call.Method.GetParameters().Select(p => p.ParameterType).ToArray(), null);
			bool running = false;
			object[] Args() => call.Arguments.Select(ExpressionHelper.Evaluate).ToArray();
			void UpdateEnabled() => Marshal(() => control.Enabled = !running && (canMethod == null || (bool)canMethod.Invoke(vm, Args())));

			control.Click += (s, e) =>
			{
				if (running) return;
				object result;
				try
				{
					result = call.Method.Invoke(vm, Args());
				}
				catch (TargetInvocationException ex) when (ex.InnerException != null)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
					throw;
				}
				if (result is Task task && !task.IsCompleted)
				{
					running = true;
					UpdateEnabled();
					task.ContinueWith(_ => { running = false; UpdateEnabled(); }, TaskScheduler.Default);
				}
			};
			if (canMethod != null && vm is INotifyPropertyChanged npc)
				npc.PropertyChanged += (s, e) => UpdateEnabled();
			UpdateEnabled();
		}

		public EventBinding<TEventArgs> WithEvent<TEventArgs>(object source, string eventName) where TEventArgs : EventArgs
			=> new EventBinding<TEventArgs>(this, source, eventName);

		public class EventBinding<TEventArgs> where TEventArgs : EventArgs
		{
			private readonly MVVMContextFluentAPI<TViewModel> _api;
			private readonly object _source;
			private readonly EventInfo _event;

			internal EventBinding(MVVMContextFluentAPI<TViewModel> api, object source, string eventName)
			{
				_api = api;
				_source = source ?? throw new ArgumentNullException(nameof(source));
				_event = source.GetType().GetEvent(eventName) ?? throw new ArgumentException($"Event '{eventName}' not found on {source.GetType().Name}.", nameof(eventName));
			}

			/// <summary>Runs the view-model method each time the event is raised.</summary>
			public void EventToCommand(Expression<Action<TViewModel>> commandSelector)
			{
				var action = commandSelector.Compile();
				Subscribe(() => action(_api.ViewModel));
			}

			public void EventToCommand(Expression<Func<TViewModel, Func<Task>>> asyncCommandSelector)
			{
				var selector = asyncCommandSelector.Compile();
				Subscribe(() => _ = selector(_api.ViewModel)());
			}

			public void EventToCommand(Expression<Func<TViewModel, Action>> commandSelector)
			{
				var selector = commandSelector.Compile();
				Subscribe(() => selector(_api.ViewModel)());
			}

			private void Subscribe(Action run)
			{
				var handlerType = _event.EventHandlerType;
				var invoke = handlerType.GetMethod("Invoke");
				var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
				var body = Expression.Invoke(Expression.Constant(run));
				var handler = Expression.Lambda(handlerType, body, parameters).Compile();
				_event.AddEventHandler(_source, handler);
			}
		}

		private Control FindUiControl(object target) => target as Control ?? _context.ContainerControl;

		private void Marshal(Action action)
		{
			var control = _context.ContainerControl;
			if (control != null && !control.IsDisposed && control.IsHandleCreated && control.InvokeRequired)
				control.BeginInvoke(action);
			else
				action();
		}
	}

	/// <summary>Watches a property path from a root object and reports each change of its value.</summary>
	internal class PathObserver : IDisposable
	{
		private readonly object _root;
		private readonly MemberInfo[] _path;
		private readonly Action<object> _onChanged;
		private readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> _subscriptions = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();

		public PathObserver(object root, MemberInfo[] path, Action<object> onChanged)
		{
			_root = root;
			_path = path;
			_onChanged = onChanged;
			Subscribe();
		}

		public object GetValue() => ExpressionHelper.GetPathValue(_root, _path, _path.Length);

		public bool TrySetValue(object value)
		{
			var owner = ExpressionHelper.GetPathValue(_root, _path, _path.Length - 1);
			if (owner == null || !(_path.Last() is PropertyInfo p) || !p.CanWrite || p.GetSetMethod() == null) return false;
			p.SetValue(owner, ExpressionHelper.ConvertTo(value, p.PropertyType));
			return true;
		}

		private void Subscribe()
		{
			Unsubscribe();
			object current = _root;
			for (int i = 0; i < _path.Length && current != null; i++)
			{
				if (current is INotifyPropertyChanged npc)
				{
					var name = _path[i].Name;
					bool isLast = i == _path.Length - 1;
					PropertyChangedEventHandler h = (s, e) =>
					{
						if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != name) return;
						if (!isLast) Subscribe();
						_onChanged(GetValue());
					};
					npc.PropertyChanged += h;
					_subscriptions.Add((npc, h));
				}
				current = ExpressionHelper.GetMemberValue(current, _path[i]);
			}
		}

		private void Unsubscribe()
		{
			foreach (var (source, handler) in _subscriptions) source.PropertyChanged -= handler;
			_subscriptions.Clear();
		}

		public void Dispose() => Unsubscribe();
	}

	internal class PropertyBinding : IDisposable
	{
		private static readonly HashSet<string> TwoWayProperties = new HashSet<string> { "EditValue", "Checked", "Value", "IsOn", "SelectedIndex" };
		private readonly object _target;
		private readonly PropertyInfo _targetProperty;
		private readonly Control _uiControl;
		private readonly PathObserver _observer;
		private readonly EventInfo _targetEvent;
		private readonly Delegate _targetHandler;
		private bool _updating;

		public PropertyBinding(object viewModel, MemberInfo[] sourcePath, object target, PropertyInfo targetProperty, Control uiControl)
		{
			_target = target;
			_targetProperty = targetProperty;
			_uiControl = uiControl;
			_observer = new PathObserver(viewModel, sourcePath, _ => UpdateTarget());
			UpdateTarget();

			bool twoWay = TwoWayProperties.Contains(targetProperty.Name) || (targetProperty.Name == "Text" && target is TextBoxBase);
			_targetEvent = twoWay ? target.GetType().GetEvent(targetProperty.Name + "Changed") : null;
			if (_targetEvent != null && _targetEvent.EventHandlerType == typeof(EventHandler))
			{
				_targetHandler = new EventHandler((s, e) => UpdateSource());
				_targetEvent.AddEventHandler(target, _targetHandler);
			}
		}

		private void UpdateTarget()
		{
			void Apply()
			{
				if (_updating || (_uiControl != null && _uiControl.IsDisposed)) return;
				_updating = true;
				try
				{
					_targetProperty.SetValue(_target, ExpressionHelper.ConvertTo(_observer.GetValue(), _targetProperty.PropertyType));
				}
				finally { _updating = false; }
			}
			if (_uiControl != null && _uiControl.IsHandleCreated && _uiControl.InvokeRequired)
				_uiControl.BeginInvoke((Action)Apply);
			else
				Apply();
		}

		private void UpdateSource()
		{
			if (_updating) return;
			_updating = true;
			try
			{
				_observer.TrySetValue(_targetProperty.GetValue(_target));
			}
			finally { _updating = false; }
		}

		public void Dispose()
		{
			_observer.Dispose();
			if (_targetHandler != null) _targetEvent.RemoveEventHandler(_target, _targetHandler);
		}
	}

	internal static class ExpressionHelper
	{
		public static Expression StripConvert(Expression e)
		{
			while (e is UnaryExpression u && (u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked))
				e = u.Operand;
			return e;
		}

		/// <summary>The members from the lambda parameter to the end of a path such as vm.Settings.PageA4.</summary>
		public static MemberInfo[] GetMemberPath(Expression body)
		{
			var list = new List<MemberInfo>();
			var e = StripConvert(body);
			while (e is MemberExpression m)
			{
				list.Insert(0, m.Member);
				e = StripConvert(m.Expression);
			}
			if (!(e is ParameterExpression))
				throw new ArgumentException("Expected a property path such as x => x.Property.", nameof(body));
			return list.ToArray();
		}

		public static object GetMemberValue(object obj, MemberInfo member) =>
			obj == null ? null : member is PropertyInfo p ? p.GetValue(obj) : ((FieldInfo)member).GetValue(obj);

		public static object GetPathValue(object root, MemberInfo[] path, int count)
		{
			object current = root;
			for (int i = 0; i < count && current != null; i++) current = GetMemberValue(current, path[i]);
			return current;
		}

		public static object Evaluate(Expression e) =>
			e is ConstantExpression c ? c.Value : Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile()();

		public static object ConvertTo(object value, Type type)
		{
			if (value == null)
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			var underlying = Nullable.GetUnderlyingType(type) ?? type;
			if (underlying == typeof(string)) return value.ToString();
			if (underlying.IsEnum) return Enum.ToObject(underlying, value);
			if (value is IConvertible) return System.Convert.ChangeType(value, underlying, System.Globalization.CultureInfo.CurrentCulture);
			return value;
		}
	}
}

namespace DevExpress.Utils.MVVM.Services
{
	using DevExpress.Mvvm;

	/// <summary>Posts actions to the synchronization context of the thread that created it.</summary>
	public class DispatcherService : IDispatcherService
	{
		private readonly SynchronizationContext _context;

		private DispatcherService(SynchronizationContext context) { _context = context; }

		public static IDispatcherService Create() => new DispatcherService(SynchronizationContext.Current);

		public Task BeginInvoke(Action action)
		{
			var tcs = new TaskCompletionSource<object>();
			void Run(object _)
			{
				try { action(); tcs.SetResult(null); }
				catch (Exception ex) { tcs.SetException(ex); }
			}
			if (_context != null) _context.Post(Run, null);
			else ThreadPool.QueueUserWorkItem(Run);
			return tcs.Task;
		}
	}
}
