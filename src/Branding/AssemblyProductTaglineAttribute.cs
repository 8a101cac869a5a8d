using System;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// An attribute used to define the product tagline for an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyProductTaglineAttribute : Attribute
    {
        /// <summary>
        /// Kept as given, including null; the about box shows it beneath the product name.
        /// </summary>
        private readonly string _tagline;

        /// <summary>
        /// Gets the tagline.
        /// </summary>
        /// <value>The tagline.</value>
        public string Tagline
        {
            get { return _tagline; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyProductTaglineAttribute"/> class.
        /// </summary>
        /// <param name="tagline">The tagline.</param>
        public AssemblyProductTaglineAttribute(string tagline)
        {
            _tagline = tagline;
        }
    }
}
