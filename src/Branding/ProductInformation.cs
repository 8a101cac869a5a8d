using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Model for product registration information.
    /// </summary>
    [Serializable]
    public class ProductInformation : IProductInformation
    {
        /// <summary>
        /// Gets or sets the type of the release.
        /// </summary>
        /// <value>The type of the release.</value>
        [XmlAttribute]
        public ProductReleaseType ReleaseType { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the product.
        /// </summary>
        /// <value>The unique id of the product.</value>
        [XmlAttribute]
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        [XmlElement(IsNullable = true)]
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        /// <value>The name of the company.</value>
        [XmlElement(IsNullable = true)]
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        [XmlElement(IsNullable = true)]
        public string Title { get; set; }
        
        /// <summary>
        /// Gets or sets the product tagline.
        /// </summary>
        /// <value>The product tagline.</value>
        [XmlElement(IsNullable = true)]
        public string Tagline { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        [XmlElement(IsNullable = true)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the copyright.
        /// </summary>
        /// <value>The copyright.</value>
        [XmlElement(IsNullable = true)]
        public string Copyright { get; set; }

        /// <summary>
        /// Gets or sets the trademark.
        /// </summary>
        /// <value>The trademark.</value>
        [XmlElement(IsNullable = true)]
        public string Trademark { get; set; }

        /// <summary>
        /// Gets or sets the build version.
        /// </summary>
        /// <value>The build version.</value>
        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the build date.
        /// </summary>
        /// <value>The build date.</value>
        [XmlElement(IsNullable = true)]
        public DateTime? BuildDate { get; set; }

        /// <summary>
        /// Gets the assembly attribute of the specified type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="assembly">The assembly.</param>
        /// <returns>T.</returns>
        protected static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            // Takes the first match only; attributes from other assemblies are not searched.
            return (T) assembly.GetCustomAttributes(typeof (T), false).
                FirstOrDefault();
        }

       
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformation" /> class.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <param name="registryKeyName">Optional registry key name, if the product has an installer.</param>
        public ProductInformation(Assembly assembly, string registryKeyName = null)
        {
            // A null assembly leaves every field at its default, though registry details may still
            // apply.
            if (assembly != null)
            {
                var releaseTypeAttribute =
                 GetAssemblyAttribute<AssemblyProductReleaseTypeAttribute>(assembly);

                // No release-type attribute means Released, never Preview.
                ReleaseType = releaseTypeAttribute == null
                    ? ProductReleaseType.Released
                    : releaseTypeAttribute.ReleaseType;

                var productIdAttribute =
                    GetAssemblyAttribute<AssemblyProductIdAttribute>(assembly);
                // ProductId and Tagline become null when missing, while the other text fields
                // become empty strings.
                ProductId = productIdAttribute == null
                    ? null
                    : productIdAttribute.ProductId;

                var titleAttribute =
                    GetAssemblyAttribute<AssemblyTitleAttribute>(assembly);
                Title = titleAttribute == null
                    ? string.Empty
                    : titleAttribute.Title;

                var taglineAttribute =
                    GetAssemblyAttribute<AssemblyProductTaglineAttribute>(assembly);
                Tagline = taglineAttribute == null
                    ? null
                    : taglineAttribute.Tagline;

                var descriptionAttribute =
                    GetAssemblyAttribute<AssemblyDescriptionAttribute>(assembly);
                Description = descriptionAttribute == null
                    ? string.Empty
                    : descriptionAttribute.Description;

                var productAttribute =
                    GetAssemblyAttribute<AssemblyProductAttribute>(assembly);
                ProductName = productAttribute == null ? string.Empty : productAttribute.Product;

                var companyAttribute =
                    GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly);
                CompanyName = companyAttribute == null ? string.Empty : companyAttribute.Company;

                var copyrightAttribute =
                    GetAssemblyAttribute<AssemblyCopyrightAttribute>(assembly);
                Copyright = copyrightAttribute == null ? string.Empty : copyrightAttribute.Copyright;

                var trademarkAttribute =
                    GetAssemblyAttribute<AssemblyTrademarkAttribute>(assembly);
                Trademark = trademarkAttribute == null ? string.Empty : trademarkAttribute.Trademark;

                var versionAttribute =
                    GetAssemblyAttribute<AssemblyFileVersionAttribute>(assembly);
                Version = versionAttribute == null
                    ? string.Empty
                    : versionAttribute.Version;

                // Always true here, because nothing has set BuildDate earlier in this constructor.
                if (!BuildDate.HasValue)
                {
                    // A dynamic assembly has an empty Location; the date is then left unset if no
                    // file is found.
                    var fileInfo = new FileInfo(assembly.Location);
                    if (fileInfo.Exists)
                    {
                        // File creation time stands in for the build date and changes when the
                        // file is copied; a registry release date overrides it.
                        BuildDate = fileInfo.CreationTime;
                    }
                }
            }

            // Registry values are applied after the assembly values and replace them where
            // present.
            if (!string.IsNullOrEmpty(registryKeyName))
            {
                ApplyRegistryProductInformation(registryKeyName);
            }
        }

        /// <summary>
        /// Applies the registry product information.
        /// </summary>
        /// <param name="productKeyName">Name of the product key.</param>
        private void ApplyRegistryProductInformation(string productKeyName)
        {
            // The 64-bit view is opened first; the Wow6432Node path below covers 32-bit installer
            // entries.
            var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var regKeyPath = Path.Combine("Software", @"Thermo Scientific\Installed Version Info", productKeyName);

            var productKey = key.OpenSubKey(regKeyPath);

            if (productKey == null)
            {
                regKeyPath = Path.Combine(@"Software\Wow6432Node", @"Thermo Scientific\Installed Version Info",
                    productKeyName);

                productKey = key.OpenSubKey(regKeyPath);
            }

            if (productKey == null)
            {
                return;
            }

            // Only the first version subkey in enumeration order is read; when there are none, the
            // values are read from the product key itself.
            var firstVersionKeyName = productKey.GetSubKeyNames().FirstOrDefault();

            if (!string.IsNullOrEmpty(firstVersionKeyName))
            {
                var versionKey = productKey.OpenSubKey(firstVersionKeyName);
                if (versionKey != null)
                {
                    productKey.Close();
                    productKey = versionKey;
                }
            }

            object value = productKey.GetValue("Description");
            if (value != null)
            {
                Description = value.ToString();
            }

            value = productKey.GetValue("Release Date");
            productKey.Close();
            DateTime date;
            // Parsed with the current culture; a non-string or unparsable value leaves BuildDate
            // unchanged.
            if (value is string && DateTime.TryParse((string) value, out date))
            {
                BuildDate = date;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformation" /> class.
        /// </summary>
        /// <param name="registryKeyName">Name of the registry key.</param>
        public ProductInformation(string registryKeyName = null)
            : this(Assembly.GetEntryAssembly(), registryKeyName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformation" /> class.
        /// </summary>
        /// <param name="productInformation">The product information.</param>
        /// <exception cref="System.ArgumentNullException">productInformation</exception>
        public ProductInformation(IProductInformation productInformation)
        {
            // Copies every field, so later changes to the source do not affect this instance.
            if (productInformation == null)
            {
                throw new ArgumentNullException("productInformation");
            }

            ReleaseType = productInformation.ReleaseType;
            ProductId = productInformation.ProductId;
            Title = productInformation.Title;
            Tagline = productInformation.Tagline;
            Description = productInformation.Description;
            ProductName = productInformation.ProductName;
            CompanyName = productInformation.CompanyName;
            Copyright = productInformation.Copyright;
            Trademark = productInformation.Trademark;
            Version = productInformation.Version;
            BuildDate = productInformation.BuildDate;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformation" /> class.
        /// </summary>
        /// <param name="releaseType">Type of the release.</param>
        /// <param name="productId">The product unique identifier.</param>
        /// <param name="title">The title.</param>
        /// <param name="tagline">The tagline.</param>
        /// <param name="description">The description.</param>
        /// <param name="productName">Name of the product.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="copyright">The copyright.</param>
        /// <param name="trademark">The trademark.</param>
        /// <param name="version">The version.</param>
        /// <param name="buildDate">The build date.</param>
        public ProductInformation(ProductReleaseType releaseType, 
            string productId, string title, string tagline, string description,
            string productName, string companyName, string copyright, string trademark, 
            string version, DateTime? buildDate)
        {
            ReleaseType = releaseType;
            ProductId = productId;
            Title = title;
            Tagline = tagline;
            Description = description;
            ProductName = productName;
            CompanyName = companyName;
            Copyright = copyright;
            Trademark = trademark;
            Version = version;
            BuildDate = buildDate;
        }
    }
}
