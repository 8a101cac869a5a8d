/*
 * Exposes a RichTextBox's document as a bindable dependency property. Setting the property
 * replaces the displayed base document. When the control loses focus, a binding whose trigger is
 * Default or LostFocus writes the value back to its source. The focus handler is attached during
 * initialization.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// http://stackoverflow.com/questions/13652792/how-can-i-data-bind-a-flowdocument-to-the-documentproperty-of-a-richtextbox
    /// </summary>
    public class BindableRichTextBox : RichTextBox
    {
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register("Document", typeof(FlowDocument), typeof(BindableRichTextBox),
                new PropertyMetadata(null, OnDocumentChanged));

        /// <summary>
        /// Because the base Document is hidden with new rather than overridden, code holding this
        /// control as a RichTextBox reaches the base property and bypasses the binding.
        /// </summary>
        public new FlowDocument Document
        {
            get { return (FlowDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public BindableRichTextBox()
        {
        }

        public BindableRichTextBox(FlowDocument document)
            : base(document)
        {
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Each change to the bindable Document is pushed into the base RichTextBox document,
            // which is the one actually displayed; that one takes no null, so null shows an
            // empty document.
            ((RichTextBox)d).Document = (FlowDocument)e.NewValue ?? new FlowDocument();
        }

        protected override void OnInitialized(EventArgs e)
        {
            LostFocus += BindableRichTextBoxLostFocus;

            base.OnInitialized(e);
        }

        void BindableRichTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            BindingExpression expression = BindingOperations.GetBindingExpression(this, DocumentProperty);

            // Without a binding on Document, losing focus does nothing.
            if (expression == null)
            {
                return;
            }

            Binding binding = expression.ParentBinding;

            // Explicit and PropertyChanged bindings are left alone. A plain binding with no
            // trigger set counts as Default, so it still updates on focus loss.
            if (binding.UpdateSourceTrigger != UpdateSourceTrigger.Default &&
                binding.UpdateSourceTrigger != UpdateSourceTrigger.LostFocus)
            {
                return;
            }

            expression.UpdateSource();
        }
    }
}
