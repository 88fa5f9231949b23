// Stand-in for Microsoft.Xaml.Behaviors.Wpf: the Interaction.Behaviors and Interaction.Triggers collections.
using System;
using System.Collections.Specialized;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// A collection of attached objects that attaches each item to its owner element, also items added
    /// after the owner is set.
    /// </summary>
    public abstract class AttachableCollection<T> : FreezableCollection<T> where T : DependencyObject, IAttachedObject
    {
        private DependencyObject _owner;

        protected AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        internal void Attach(DependencyObject owner)
        {
            _owner = owner;
            foreach (T item in this)
                item.Attach(owner);
        }

        /// <summary>
        /// Clear raises Reset with no OldItems, so cleared items stay attached in this stub,
        /// whereas the library's collection detaches them.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_owner == null)
                return;
            if (e.OldItems != null)
                foreach (T item in e.OldItems)
                    item.Detach();
            if (e.NewItems != null)
                foreach (T item in e.NewItems)
                    item.Attach(_owner);
        }
    }

    public sealed class BehaviorCollection : AttachableCollection<Behavior>
    {
        protected override Freezable CreateInstanceCore() => new BehaviorCollection();
    }

    public sealed class TriggerCollection : AttachableCollection<TriggerBase>
    {
        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    /// <summary>
    /// Attached collections of behaviours and triggers, created on first read.
    /// </summary>
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
                behaviors.Attach(obj);
            }
            return behaviors;
        }

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
                triggers.Attach(obj);
            }
            return triggers;
        }
    }
}
