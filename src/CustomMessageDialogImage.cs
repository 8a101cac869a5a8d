namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Custom presumably pairs with CustomImageSource on the formatted message dialog; None is the
    /// default of zero.
    /// </summary>
    public enum CustomMessageDialogImage
    {
        None = 0,
        Custom,
        Information,
        Question,
        Warning,
        Error,
    }
}
