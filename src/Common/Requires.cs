using System;

namespace ThermoFisher.UXLibrary.Common
{
    /// <summary>
    /// Argument checks shared by the library's constructors.
    /// </summary>
    public static class Requires
    {
        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> naming the parameter when the value is null.
        /// </summary>
        /// <param name="value">The argument's value.</param>
        /// <param name="name">The parameter's name.</param>
        public static void NotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
