/*
 * Hosts any number of WPF Visual objects inside one FrameworkElement. Children are kept in a
 * private list and are also registered with WPF as visual and logical children. The
 * VisualChildrenCount and GetVisualChild overrides read that same list, so WPF sees exactly what
 * AddChild and the removal methods leave in it.
 */
using System;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Internal
{

    internal class VisualHostElement : FrameworkElement
    {
        /// <summary>
        /// The order of this list is the index order that GetVisualChild and GetChild expose; an
        /// index out of range throws from the list.
        /// </summary>
        private List<Visual> m_children;

        internal int ChildrenCount()
        {
            var result = m_children.Count;
            return result;    
        }

        protected override Visual GetVisualChild(int a)
        {
            var result = m_children[a];
            return result;
        }

        public VisualHostElement()
        {
            m_children = new List<Visual>();
        }
        
        public void AddChild(Visual a)
        {
            m_children.Add(a);
            this.AddVisualChild(a);
            this.AddLogicalChild(a);
        }
        
        public void RemoveChild(Visual a)
        {
            // A visual that was never added, or was already removed, is ignored, so removing it
            // again has no effect.
            if (m_children.IndexOf(a) < 0) {
                return;
            }
            m_children.Remove(a);
            this.RemoveVisualChild(a);
            this.RemoveLogicalChild(a);
        }
        
        public Visual GetChild(int a)
        {
            var result = m_children[a];
            return result;
        }
        
        public void RemoveLast()
        {
            Visual b;
            // An empty host is left unchanged.
            if (m_children.Count <= 0) {
                return;
            }
            b = m_children[m_children.Count - 1];
            this.RemoveVisualChild(b);
            this.RemoveLogicalChild(b);
            m_children.Remove(b);
        }
        
        public void RemoveAll()
        {
            Visual b;
            // Walks from the end so that removals never shift the indices still to visit; unlike
            // RemoveLast, each removed visual is also passed to FreeObject.
            for (int a = m_children.Count - 1; a >= 0; a--)
            {
                b = m_children[a];
                this.RemoveVisualChild(b);
                this.RemoveLogicalChild(b);
                m_children.Remove(b);
                object o1 = b;
                LorlaRel.RTL.__Global.FreeObject(ref o1);
            }
        }

        protected override int VisualChildrenCount
        {
            get {
                return this.ChildrenCount();
            }
        } /* VisualChildrenCount */
    }
}
