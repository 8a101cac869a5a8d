using System.Windows;
using System.Windows.Controls;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// An item of a <see cref="Form"/>: its Header is the label, its Content the control.
    /// </summary>
    public class FormItem : HeaderedContentControl
    {
        static FormItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FormItem),
                new FrameworkPropertyMetadata(typeof(FormItem)));
        }

        /// <summary>
        /// Marks an element that a <see cref="Form"/> shows as it is, without wrapping it in a FormItem.
        /// </summary>
        public static readonly DependencyProperty IsFormItemProperty =
            DependencyProperty.RegisterAttached("IsFormItem", typeof(bool), typeof(FormItem),
                new FrameworkPropertyMetadata(false));

        /// <summary>Gets whether the element is its own form item.</summary>
        public static bool GetIsFormItem(DependencyObject element)
        {
            return (bool)element.GetValue(IsFormItemProperty);
        }

        /// <summary>Sets whether the element is its own form item.</summary>
        public static void SetIsFormItem(DependencyObject element, bool value)
        {
            element.SetValue(IsFormItemProperty, value);
        }
    }
}
