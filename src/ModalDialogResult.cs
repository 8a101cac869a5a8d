namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Class to specify allowed dialog-results when showing a
    /// modal dialog-box using the <see cref="ModalDialogWindow"/> class.
    /// </summary>
    public class ModalDialogResult
    {
        /// <summary>Initializes a new instance of the <see cref="ModalDialogResult"/> class.</summary>
        public ModalDialogResult()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ModalDialogResult"/> class.</summary>
        /// <param name="displayText">Text to apply to this dialog-results button.</param>
        public ModalDialogResult(string displayText)
        {
            DisplayText = displayText;
        }

        /// <summary>Initializes a new instance of the <see cref="ModalDialogResult"/> class.</summary>
        /// <param name="displayText">Text to apply to this dialog-results button.</param>
        /// <param name="tag">Tag object to apply to use.</param>
        public ModalDialogResult(string displayText, object tag)
        {
            DisplayText = displayText;
            // The tag goes with the result the user picks, letting callers tell apart buttons that
            // share a caption.
            Tag = tag;
        }

        /// <summary>Gets or sets the text to use for this dialog-results button.</summary>
        /// <remarks>
        /// If this property is null, then the dialog-box will not appear or operate properly.
        /// </remarks>
        public string DisplayText { get; set; }

        /// <summary>The tooltip for the button</summary>
        public string TooltipText { get; set; }

        /// <summary>Gets or sets the tag object applied this dialog-results button.</summary>
        /// <remarks>
        /// An object added to a dialog-result when defining the dialog-boxs' available
        /// buttons.  The tag will be used when the button is clicked by the user.
        /// </remarks>
        public object Tag { get; set; }
    }
}
