// Stand-in for DevExpress.Mvvm (DevExpress MVVM framework): attributes, dispatcher service and POCO view-model extensions.
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace DevExpress.Mvvm
{
	public interface IDispatcherService
	{
		/// <summary>Runs the action on the thread the service was created on, after the current message.</summary>
		Task BeginInvoke(Action action);
	}
}

namespace DevExpress.Mvvm.DataAnnotations
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class POCOViewModelAttribute : Attribute
	{
		public bool ImplementIDataErrorInfo { get; set; }
	}

	/// <summary>Marks a virtual property for change notification; BindableProperty(false) leaves it plain.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class BindablePropertyAttribute : Attribute
	{
		public BindablePropertyAttribute() : this(true) { }
		public BindablePropertyAttribute(bool isBindable) { IsBindable = isBindable; }
		public bool IsBindable { get; }
		public string OnPropertyChangedMethodName { get; set; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class CommandAttribute : Attribute
	{
		public CommandAttribute() : this(true) { }
		public CommandAttribute(bool isCommand) { IsCommand = isCommand; }
		public bool IsCommand { get; }
	}
}

namespace DevExpress.Mvvm.POCO
{
	/// <summary>What the generated proxy of a POCO view model offers beyond its base class.</summary>
	public interface IPOCOViewModel
	{
		void RaisePropertyChanged(string propertyName);
	}

	public static class POCOViewModelExtensions
	{
		public static void RaisePropertyChanged<T, TProperty>(this T viewModel, Expression<Func<T, TProperty>> propertyExpression)
		{
			var name = Utils.MVVM.ExpressionHelper.GetMemberPath(propertyExpression.Body);
			(viewModel as IPOCOViewModel)?.RaisePropertyChanged(name.Length > 0 ? name[name.Length - 1].Name : string.Empty);
		}

		public static bool IsInDesignMode<T>(this T viewModel) => false;
	}
}
