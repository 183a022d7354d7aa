/*
 * Provides WPF helpers for testing an element's type, searching the visual tree up and down,
 * collecting typed descendants from the logical tree, and moving keyboard focus around a ring of
 * buttons. The focus helpers keep no state of their own. The caller owns the current index, the
 * current button and the entry-box flag, and passes them by ref on each key press. A tabValue of 0
 * moves forward, 1 moves backward, and any other value leaves everything unchanged. The two
 * seven-argument overloads put an entry box at index -1 into the ring, between buttons 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Fentenor.Plugin.Styling;

namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    public static class DependencyObjectExtension
    {
        /// <summary>
        /// Uses an as-cast, so it returns false with element set to null both when dObj is null and
        /// when it is not a TElement.
        /// </summary>
        public static bool TryCast<TElement>(this DependencyObject dObj, out TElement element) where TElement : UIElement
        {
            element = dObj as TElement;
            return element != null;
        }

        /// <summary>
        /// The search starts at the visual parent, so o itself is never returned even if it has the
        /// requested type. It matches the exact type or any subclass and returns null once the root
        /// is passed. VisualTreeHelper.GetParent throws if o is not a Visual or Visual3D.
        /// </summary>
        public static DependencyObject FindAncestorOfType(this DependencyObject o, Type ancestorType)
        {
            var parent = VisualTreeHelper.GetParent(o);
            if (parent != null)
            {
                if (parent.GetType().IsSubclassOf(ancestorType) || parent.GetType() == ancestorType)
                {
                    return parent;
                }
                else
                {
                    return parent.FindAncestorOfType(ancestorType); //tail call to self (recursion)
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///This method gets the first visual child with specified type
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject depObj) where T : DependencyObject
        {
            // A null input returns null. The search is depth-first in child order: each child is
            // tested before its subtree, and a subtree is fully searched before the next sibling.
            // So the result is the first match in that order, which is not necessarily the
            // shallowest one.
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }

                    T childItem = FindVisualChild<T>(child);
                    if (childItem != null) return childItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the logical tree, not the visual tree. At each node it adds the node's typed
        /// children first, then recurses into every child. Nothing is deduplicated, and items are
        /// appended to whatever the collection already holds.
        /// </summary>
        public static void FindVisualChildren<T>(this ICollection<T> children, DependencyObject depObj)
    where T : DependencyObject
        {
            if (depObj != null)
            {
                var logicalChildAsDependencyObject = LogicalTreeHelper.GetChildren(depObj);

                var typedLogicalChildren = LogicalTreeHelper.GetChildren(depObj).OfType<T>();
                foreach (var item in typedLogicalChildren)
                {
                    children.Add(item);
                }

                // Logical children can include non-DependencyObject content such as strings, so
                // only DependencyObjects are descended into.
                foreach (var logicalChild in logicalChildAsDependencyObject)
                {
                    if (logicalChild is DependencyObject)
                    {
                        var logicalChildAsDependencyObjectItem = logicalChild as DependencyObject;
                        children.FindVisualChildren<T>(logicalChildAsDependencyObjectItem);
                    }
                }
            }
        }


        /// <summary>
        /// Wraps around at both ends. For example, with 3 buttons and focusIndex 2, forward gives 3
        /// and wraps to 0; from 0, backward gives -1 and wraps to 2. An empty list, or an unknown
        /// tabValue, changes neither focusIndex nor button.
        /// </summary>
        public static void SetFocusControl(this List<Button> buttonList, int tabValue, ref int focusIndex, ref Button button)
        {
            if (buttonList.Count > 0)
            {
                bool isValueSelected = true;
                if (tabValue.Equals(0))
                {
                    focusIndex = focusIndex + 1;
                    if (focusIndex >= buttonList.Count)
                    {
                        focusIndex = 0;
                    }
                }
                else if (tabValue.Equals(1))
                {
                    focusIndex = focusIndex - 1;
                    if (focusIndex < 0)
                    {
                        focusIndex = buttonList.Count - 1;
                    }
                }
                else
                {
                    isValueSelected = false;
                }

                if (isValueSelected)
                {
                    button = buttonList[focusIndex];
                    button.Focus();
                }
            }
        }

        /// <summary>
        /// Index -1 stands for the numeric box and sits between buttons 1 and 2. With 4 buttons,
        /// forward visits 0, 1, -1, 2, 3, 0 and backward visits 3, 2, -1, 1, 0, 3.
        /// </summary>
        public static void SetFocusControl(List<Button> buttonList, int tabValue, ref int focusIndex, ref Button button, ref FentenorNumericUpDown textBox, ref Grid grid, ref bool isNumericBoxFocus)
        {
            if (buttonList.Count > 0)
            {
                bool isValueSelected = true;
                if (tabValue.Equals(0))
                {
                    // These special cases must be checked before the plain increment; otherwise 1
                    // would step straight to 2 and the box would be skipped.
                    if (focusIndex == -1)
                    {
                        focusIndex = 2;
                    }
                    else if(focusIndex == 1)
                    {
                        focusIndex = -1;
                    }
                    else
                    {
                        focusIndex = focusIndex + 1;
                        if (focusIndex >= buttonList.Count)
                        {
                            focusIndex = 0;
                        }
                    }
               }
                else if (tabValue.Equals(1))
                {
                    // This is the mirror of the forward case: leaving the box backward lands on 1,
                    // and stepping back from 2 enters the box.
                    if (focusIndex == -1)
                    {
                        focusIndex = 1;
                    }
                    else if (focusIndex == 2)
                    {
                        focusIndex = -1;
                    }
                    else
                    {
                        focusIndex = focusIndex - 1;
                        if (focusIndex < 0)
                        {
                            focusIndex = buttonList.Count - 1;
                        }
                    }
                }
                else
                {
                    isValueSelected = false;
                }

                if (isValueSelected)
                {
                    // On the box step, button keeps the previously focused button and the grid is
                    // hidden. Nothing in this method makes the grid visible again.
                    if (focusIndex.Equals(-1))
                    {
                        textBox.Focus();
                        grid.Visibility = Visibility.Hidden;
                        isNumericBoxFocus = true;

                    }
                    else
                    {
                        // isNumericBoxFocus is cleared on every button step, so it is true only
                        // while index -1 is current.
                        button = buttonList[focusIndex];
                        button.Focus();
                        isNumericBoxFocus = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same ring as the FentenorNumericUpDown overload, with a TextBox as the entry box.
        /// </summary>
        public static void SetFocusControl(List<Button> buttonList, int tabValue, ref int focusIndex, ref Button button, ref TextBox textBox, ref Grid grid, ref bool isNumericBoxFocus)
        {
            if (buttonList.Count > 0)
            {
                bool isValueSelected = true;
                if (tabValue.Equals(0))
                {
                    // The index mapping is identical to the numeric overload: -1 goes to 2 and 1
                    // goes to -1 going forward.
                    if (focusIndex == -1)
                    {
                        focusIndex = 2;
                    }
                    else if(focusIndex == 1)
                    {
                        focusIndex = -1;
                    }
                    else
                    {
                        focusIndex = focusIndex + 1;
                        if (focusIndex >= buttonList.Count)
                        {
                            focusIndex = 0;
                        }
                    }
               }
                else if (tabValue.Equals(1))
                {
                    // Going backward, -1 returns to 1 and 2 enters the box, so the two directions
                    // visit the same ring in reverse.
                    if (focusIndex == -1)
                    {
                        focusIndex = 1;
                    }
                    else if (focusIndex == 2)
                    {
                        focusIndex = -1;
                    }
                    else
                    {
                        focusIndex = focusIndex - 1;
                        if (focusIndex < 0)
                        {
                            focusIndex = buttonList.Count - 1;
                        }
                    }
                }
                else
                {
                    isValueSelected = false;
                }

                if (isValueSelected)
                {
                    // Focusing the TextBox hides the grid and sets the flag, just as the numeric
                    // box does in the other overload.
                    if (focusIndex.Equals(-1))
                    {
                        textBox.Focus();
                        grid.Visibility = Visibility.Hidden;
                        isNumericBoxFocus = true;

                    }
                    else
                    {
                        button = buttonList[focusIndex];
                        button.Focus();
                        isNumericBoxFocus = false;
                    }
                }
            }
        }
    }
}
