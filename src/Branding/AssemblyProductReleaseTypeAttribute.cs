using System;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Attribute used to indicate the release type of a product.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyProductReleaseTypeAttribute : Attribute
    {
        /// <summary>
        /// Read by ProductInformation; an assembly without this attribute is treated as Released.
        /// </summary>
        private readonly ProductReleaseType _releaseType;

        /// <summary>
        /// Gets the release type.
        /// </summary>
        /// <value>The release type.</value>
        public ProductReleaseType ReleaseType
        {
            get { return _releaseType; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyProductReleaseTypeAttribute"/> class.
        /// </summary>
        /// <param name="releaseType">Type of the release.</param>
        public AssemblyProductReleaseTypeAttribute(ProductReleaseType releaseType)
        {
            _releaseType = releaseType;
        }
    }
}
