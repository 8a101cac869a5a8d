using System.Windows;
using System.Windows.Controls;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Represents a form like layout that maintains consitency in label and control widths.
    /// </summary>
    public class Form : ItemsControl
    {
        /// <summary>
        /// Gets/sets if the labels should be aligned with the child forms.
        /// </summary>
        public bool IsSharedLabelWidthScope
        {
            get { return (bool) GetValue(IsSharedLabelWidthScopeProperty); }
            set { SetValue(IsSharedLabelWidthScopeProperty, value); }
        }

        /// <summary>
        /// Defaults to true, and changing it forces a new measure and arrange pass so label widths
        /// are recomputed.
        /// </summary>
        public static readonly DependencyProperty IsSharedLabelWidthScopeProperty =
            DependencyProperty.Register("IsSharedLabelWidthScope", typeof (bool), typeof (Form),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange));

        static Form()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (Form),
                new FrameworkPropertyMetadata(typeof (Form)));
            // The form itself is skipped in tab order; focus moves straight to its items.
            IsTabStopProperty.OverrideMetadata(typeof (Form),
                new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// Gets the container form the item.
        /// </summary>
        /// <returns>The found container.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Items that are not their own containers are wrapped in a FormItem.
            return new FormItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // A nested Form is used directly rather than wrapped, so child forms keep their own
            // layout.
            if ((item is FormItem) || (item is Form))
            {
                return true;
            }

            // is a new form item?

            DependencyObject d = item as DependencyObject;

            // Any dependency object marked with the FormItem.IsFormItem attached property also
            // counts as its own container and is not wrapped.
            if (d != null && FormItem.GetIsFormItem(d))
            {
                return true;
            }

            return false;
        }
    }
}
