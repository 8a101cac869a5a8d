namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Custom shows the CustomImageSource of the formatted message dialog; None, the default of zero,
    /// shows no image.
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
