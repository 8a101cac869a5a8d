/*
 * Serializable release stages of a product; Released is zero, so an uninitialized value reads as
 * Released.
 */
using System;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    
    [Serializable]
    public enum ProductReleaseType
    {
        Released = 0,
        Preview,
        Beta,
    }
}
