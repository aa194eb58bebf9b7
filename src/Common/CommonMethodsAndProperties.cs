/*
 * Holds the tab control template shared between the window and the tab builder, and two
 * depth-first searches of the WPF visual tree. Both searches descend only into children that are
 * not of the requested type, so a match's own children are never examined.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1DockControl_WPF
{
    public static class CommonProperties
    {
        public static ControlTemplate ControlTemplate { get; internal set; }
    }

    public static class CommonMethods
    {
        /// <summary>
        /// Returns the first T in depth-first order whose Name equals childName, or the first T of
        /// any name when childName is null or empty. Returns null for a null parent or when nothing
        /// matches. A T with a different name, or one that is not a FrameworkElement, is skipped
        /// together with its subtree.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null) return null;
            T foundChild = null;
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (!(child is T))
                {
                    foundChild = FindChild<T>(child, childName);
                    if (foundChild != null)
                        break; 
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        foundChild = (T)child;
                        break;
                    }
                }
                else
                {
                    foundChild = (T)child;
                    break;
                }
            }
            return foundChild;
        }

        /// <summary>
        /// Lazily yields every outermost T under parent in visual order; nothing is searched until
        /// the result is enumerated.
        /// </summary>
        public static IEnumerable<T> FindVisualChildrenOfType<T>(DependencyObject parent) where T : DependencyObject
        {
            var childCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (!(child is T))
                {
                    foreach (var other in FindVisualChildrenOfType<T>(child))
                        yield return other;
                    continue;
                }

                yield return (T)child;
            }
        }
    }
}
