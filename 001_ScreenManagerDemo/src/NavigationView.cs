/*
 * Attaches controls to WPF containers, detaches them, and walks up the element tree to find an
 * ancestor of a given type. A Decorator holds one child, so showing replaces that child and
 * closing clears it. A Panel holds many children, so showing appends the control and closing
 * removes only that control. Any other parent or container type is ignored without error.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ScreenManagerDemo
{
    internal static class NavigationView
    {
        internal static void CloseView(UserControl view)
        {
            if (view == null || view.Parent == null) return;

            if (view.Parent is Decorator)
                ((Decorator)(view.Parent)).Child = null;
            else if (view.Parent is Panel)
                ((Panel)(view.Parent)).Children.Remove(view);
        }
        internal static void ShowView(UserControl view, FrameworkElement container)
        {
            if (container == null) return;

            if (container is Decorator)
                ((Decorator)container).Child = view;
            else if (container is Panel)
                ((Panel)container).Children.Add(view);
        }
    }
    public static class WpfHelpers
    {
        public static T FindAncestorOrSelf<T>(DependencyObject obj) where T : DependencyObject
        {
            while (obj != null)
            {
                if (obj is T) return (T)obj;

                obj = GetParent(obj);
            }

            // Reached when no element, up to the root, is of type T.
            return null;
        }

        private static DependencyObject GetParent(DependencyObject obj)
        {
            if (obj == null) return null;

            var contentElement = obj as ContentElement;

            if (contentElement != null)
            {
                // Content elements are not Visuals, which VisualTreeHelper.GetParent cannot take,
                // so their parent comes from ContentOperations, with the logical Parent as a
                // fallback.
                DependencyObject parent = ContentOperations.GetParent(contentElement);

                if (parent != null) return parent;

                var fce = contentElement as FrameworkContentElement;

                return fce != null ? fce.Parent : null;
            }

            return VisualTreeHelper.GetParent(obj);
        }
    }
}
