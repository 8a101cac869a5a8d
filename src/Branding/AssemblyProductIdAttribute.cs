using System;
using System.Runtime.InteropServices;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Attribute used to define the product id of an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    [ComVisible(true)]
    public sealed class AssemblyProductIdAttribute : Attribute
    {
        /// <summary>
        /// May be null when the attribute is given a null argument; ProductInformation passes it
        /// through unchanged.
        /// </summary>
        private readonly string _productId;

        /// <summary>
        /// Gets the product id.
        /// </summary>
        /// <value>The product id.</value>
        public string ProductId
        {
            get { return _productId; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyProductIdAttribute"/> class.
        /// </summary>
        /// <param name="productId">The product id.</param>
        public AssemblyProductIdAttribute(string productId)
        {
            _productId = productId;
        }
    }
}
