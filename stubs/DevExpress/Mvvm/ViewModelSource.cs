// Stand-in for DevExpress.Mvvm.POCO.ViewModelSource (DevExpress MVVM framework): builds a runtime subclass of a
// POCO view model whose virtual properties raise PropertyChanged and call their On<Name>Changed methods.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using DevExpress.Mvvm.DataAnnotations;

namespace DevExpress.Mvvm.POCO
{
	public static class ViewModelSource
	{
		private static readonly ConcurrentDictionary<Type, Type> ProxyTypes = new ConcurrentDictionary<Type, Type>();
		private static ModuleBuilder _module;
		private static readonly object ModuleLock = new object();

		/// <summary>
		/// Creates the proxy with the constructor and arguments of the given `new T(...)` expression.
		/// </summary>
		public static T Create<T>(Expression<Func<T>> constructorExpression) where T : class
		{
			if (!(constructorExpression.Body is NewExpression newExpression))
				throw new ArgumentException("The expression must be a constructor call: () => new T(...).", nameof(constructorExpression));
			var args = newExpression.Arguments
				.Select(a => Expression.Lambda<Func<object>>(Expression.Convert(a, typeof(object))).Compile()())
				.ToArray();
			var proxyType = GetPOCOType(typeof(T));
			var types = newExpression.Constructor.GetParameters().Select(p => p.ParameterType).ToArray();
			var ctor = proxyType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
			try
			{
				return (T)ctor.Invoke(args);
			}
			catch (TargetInvocationException ex) when (ex.InnerException != null)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		public static T Create<T>() where T : class => (T)Create(typeof(T));

		/// <summary>Creates the proxy of the type with its parameterless constructor.</summary>
		public static object Create(Type type) => Activator.CreateInstance(GetPOCOType(type), true);

		public static Type GetPOCOType(Type type) => ProxyTypes.GetOrAdd(type, BuildProxyType);

		private static ModuleBuilder Module
		{
			get
			{
				lock (ModuleLock)
				{
					if (_module == null)
					{
						var asm = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("DevExpress.Mvvm.POCO.Proxies"), AssemblyBuilderAccess.Run);
						_module = asm.DefineDynamicModule("DevExpress.Mvvm.POCO.Proxies");
					}
					return _module;
				}
			}
		}

		private static Type BuildProxyType(Type baseType)
		{
			lock (ModuleLock)
			{
				var tb = Module.DefineType(baseType.FullName + "_" + Guid.NewGuid().ToString("N"),
					TypeAttributes.Public | TypeAttributes.Class, baseType);
				bool hasNotify = typeof(INotifyPropertyChanged).IsAssignableFrom(baseType);
				// Only IPOCOViewModel, and INotifyPropertyChanged in the branch below, is added to
				// the proxy here. DevExpress POCO proxies also implement ISupportServices and
				// ISupportParentViewModel, which this stub leaves out.
				tb.AddInterfaceImplementation(typeof(IPOCOViewModel));

				MethodInfo raise;
				if (hasNotify)
				{
					raise = FindBaseRaise(baseType);
					// A view model that notifies by itself is handed on unchanged apart from IPOCOViewModel.
					var r = tb.DefineMethod("IPOCOViewModel.RaisePropertyChanged", MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot, typeof(void), new[] { typeof(string) });
					var il = r.GetILGenerator();
					if (raise != null) { il.Emit(OpCodes.Ldarg_0); il.Emit(OpCodes.Ldarg_1); il.Emit(OpCodes.Call, raise); }
					il.Emit(OpCodes.Ret);
					tb.DefineMethodOverride(r, typeof(IPOCOViewModel).GetMethod(nameof(IPOCOViewModel.RaisePropertyChanged)));
					raise = r;
				}
				else
				{
					tb.AddInterfaceImplementation(typeof(INotifyPropertyChanged));
					raise = DefineNotification(tb);
				}

				DefineConstructors(tb, baseType);
				DefineProperties(tb, baseType, raise);
				return tb.CreateTypeInfo().AsType();
			}
		}

		private static MethodInfo FindBaseRaise(Type baseType)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var name in new[] { "RaisePropertyChanged", "OnPropertyChanged" })
			{
				var m = baseType.GetMethod(name, flags, null, new[] { typeof(string) }, null);
				if (m != null && (m.IsPublic || m.IsFamily || m.IsFamilyOrAssembly)) return m;
			}
			return null;
		}

		private static MethodInfo DefineNotification(TypeBuilder tb)
		{
			var field = tb.DefineField("_propertyChanged", typeof(PropertyChangedEventHandler), FieldAttributes.Private);
			var ev = tb.DefineEvent(nameof(INotifyPropertyChanged.PropertyChanged), EventAttributes.None, typeof(PropertyChangedEventHandler));
			const MethodAttributes accessorAttrs = MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot | MethodAttributes.SpecialName;
			foreach (var (name, combine) in new[] { ("add_PropertyChanged", true), ("remove_PropertyChanged", false) })
			{
				var m = tb.DefineMethod(name, accessorAttrs, typeof(void), new[] { typeof(PropertyChangedEventHandler) });
				var il = m.GetILGenerator();
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldfld, field);
				il.Emit(OpCodes.Ldarg_1);
				il.Emit(OpCodes.Call, typeof(Delegate).GetMethod(combine ? nameof(Delegate.Combine) : nameof(Delegate.Remove), new[] { typeof(Delegate), typeof(Delegate) }));
				il.Emit(OpCodes.Castclass, typeof(PropertyChangedEventHandler));
				il.Emit(OpCodes.Stfld, field);
				il.Emit(OpCodes.Ret);
				if (combine) ev.SetAddOnMethod(m); else ev.SetRemoveOnMethod(m);
				var evInfo = typeof(INotifyPropertyChanged).GetEvent(nameof(INotifyPropertyChanged.PropertyChanged));
				tb.DefineMethodOverride(m, combine ? evInfo.GetAddMethod() : evInfo.GetRemoveMethod());
			}

			var raise = tb.DefineMethod(nameof(IPOCOViewModel.RaisePropertyChanged), MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot, typeof(void), new[] { typeof(string) });
			var ril = raise.GetILGenerator();
			var done = ril.DefineLabel();
			ril.Emit(OpCodes.Ldarg_0);
			ril.Emit(OpCodes.Ldfld, field);
			ril.Emit(OpCodes.Brfalse_S, done);
			ril.Emit(OpCodes.Ldarg_0);
			ril.Emit(OpCodes.Ldfld, field);
			ril.Emit(OpCodes.Ldarg_0);
			ril.Emit(OpCodes.Ldarg_1);
			ril.Emit(OpCodes.Newobj, typeof(PropertyChangedEventArgs).GetConstructor(new[] { typeof(string) }));
			ril.Emit(OpCodes.Callvirt, typeof(PropertyChangedEventHandler).GetMethod("Invoke"));
			ril.MarkLabel(done);
			ril.Emit(OpCodes.Ret);
			tb.DefineMethodOverride(raise, typeof(IPOCOViewModel).GetMethod(nameof(IPOCOViewModel.RaisePropertyChanged)));
			return raise;
		}

		private static void DefineConstructors(TypeBuilder tb, Type baseType)
		{
			foreach (var ctor in baseType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!(ctor.IsPublic || ctor.IsFamily || ctor.IsFamilyOrAssembly)) continue;
				var types = ctor.GetParameters().Select(p => p.ParameterType).ToArray();
				var cb = tb.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, types);
				var il = cb.GetILGenerator();
				il.Emit(OpCodes.Ldarg_0);
				for (int i = 0; i < types.Length; i++) il.Emit(OpCodes.Ldarg, (short)(i + 1));
				il.Emit(OpCodes.Call, ctor);
				il.Emit(OpCodes.Ret);
			}
		}

		/// <summary>
		/// Only properties get generated code in this stub. DevExpress also creates a command
		/// property for each public method and calls On&lt;Name&gt;Changing methods before a
		/// change; this stub does neither.
		/// </summary>
		private static void DefineProperties(TypeBuilder tb, Type baseType, MethodInfo raise)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var prop in baseType.GetProperties(flags))
			{
				var getter = prop.GetGetMethod(true);
				var setter = prop.GetSetMethod(true);
				if (getter == null || setter == null || prop.GetIndexParameters().Length > 0) continue;
				if (!setter.IsVirtual || setter.IsFinal || !(setter.IsPublic || setter.IsFamily || setter.IsFamilyOrAssembly)) continue;
				if (!(getter.IsPublic || getter.IsFamily || getter.IsFamilyOrAssembly)) continue;
				var bindable = prop.GetCustomAttribute<BindablePropertyAttribute>();
				if (bindable != null && !bindable.IsBindable) continue;

				var changed = FindChangedMethod(baseType, bindable?.OnPropertyChangedMethodName ?? "On" + prop.Name + "Changed", prop.PropertyType);
				var attrs = (setter.IsPublic ? MethodAttributes.Public : MethodAttributes.Family) | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.SpecialName;
				var m = tb.DefineMethod(setter.Name, attrs, typeof(void), new[] { prop.PropertyType });
				var il = m.GetILGenerator();
				var old = il.DeclareLocal(prop.PropertyType);
				var done = il.DefineLabel();
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Call, getter);
				il.Emit(OpCodes.Stloc, old);
				il.Emit(OpCodes.Ldloc, old);
				if (prop.PropertyType.IsValueType) il.Emit(OpCodes.Box, prop.PropertyType);
				il.Emit(OpCodes.Ldarg_1);
				if (prop.PropertyType.IsValueType) il.Emit(OpCodes.Box, prop.PropertyType);
				il.Emit(OpCodes.Call, typeof(object).GetMethod(nameof(object.Equals), new[] { typeof(object), typeof(object) }));
				il.Emit(OpCodes.Brtrue, done);
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldarg_1);
				il.Emit(OpCodes.Call, setter);
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldstr, prop.Name);
				il.Emit(OpCodes.Call, raise);
				if (changed != null)
				{
					il.Emit(OpCodes.Ldarg_0);
					if (changed.GetParameters().Length == 1) il.Emit(OpCodes.Ldloc, old);
					il.Emit(OpCodes.Call, changed);
				}
				il.MarkLabel(done);
				il.Emit(OpCodes.Ret);
				tb.DefineMethodOverride(m, setter);
			}
		}

		private static MethodInfo FindChangedMethod(Type type, string name, Type propertyType)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var m = type.GetMethod(name, flags, null, new[] { propertyType }, null) ?? type.GetMethod(name, flags, null, Type.EmptyTypes, null);
			if (m == null || !(m.IsPublic || m.IsFamily || m.IsFamilyOrAssembly)) return null;
			return m.ReturnType == typeof(void) ? m : null;
		}
	}
}
