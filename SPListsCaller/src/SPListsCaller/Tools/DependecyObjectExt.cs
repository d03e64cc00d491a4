/*
 * Extension methods that walk a WPF visual tree and push bound values back to their sources.
 * Descendants are yielded depth-first, with each element before its children. Each descendant's
 * locally set properties are checked for a binding expression, and UpdateSource is called on each
 * one found. The Application overload does this for each window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace SPListsCaller.Tools
{
	public static class DependecyObjectExt
	{
		#region extension methods
		public static IEnumerable<DependencyObject> EnumerateVisualChildren(this DependencyObject dependencyObject)
		{
			// The child count is read again on every iteration.
			for (var i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
				yield return VisualTreeHelper.GetChild(dependencyObject, i);
		}

		public static IEnumerable<DependencyObject> EnumerateVisualDescendents(this DependencyObject dependencyObject)
		{
			// The starting object is yielded first, so its own bindings are updated too.
			yield return dependencyObject;
			foreach (var child in dependencyObject.EnumerateVisualChildren())
			foreach (var descendent in child.EnumerateVisualDescendents())
				yield return descendent;
		}

		public static void UpdateBindingSources(this DependencyObject dependencyObject)
		{
			foreach (var descendent in dependencyObject.EnumerateVisualDescendents())
			{
				// Only properties with a local value are enumerated.
				var dependencyPropertyEnumerator = descendent.GetLocalValueEnumerator();
				while (dependencyPropertyEnumerator.MoveNext())
				{
					BindingExpressionBase bindingExpression =
						BindingOperations.GetBindingExpressionBase(descendent, dependencyPropertyEnumerator.Current.Property);
					// Properties without a binding return null and are skipped.
					if (bindingExpression != null)
						bindingExpression.UpdateSource();
				}
			}
		}

		public static void UpdateBindingSources(this Application application)
		{
			foreach (var window in application.Windows)
				((DependencyObject)window).UpdateBindingSources();
		}
		#endregion // extension methods
	}
}
