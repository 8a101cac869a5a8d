/*
 * Tests that ProductInformation reads product details from an assembly's attributes, and that it
 * falls back to Released with no id or tagline when those attributes are absent. It also tests
 * that values under a per-product installed-version registry key replace the assembly ones. The
 * assembly-level attributes below give the test assembly known values to read back. Registry tests
 * write under the local machine hive with a unique product name and remove the key in finally, so
 * runs neither collide nor leave entries behind.
 */
using System;
using System.Reflection;
using Microsoft.Win32;
using ThermoFisher.UXLibrary.Controls.Branding;
using Xunit;

[assembly: AssemblyProductId("TEST-ID")]
[assembly: AssemblyProductReleaseType(ProductReleaseType.Beta)]
[assembly: AssemblyProductTagline("Test Tagline")]
[assembly: AssemblyTrademark("Test Trademark")]

namespace ThermoFisher.UXLibrary.Controls.Tests
{
    public class ProductInformationTests
    {
        /// <summary>
        /// Joined after a root such as Software\ or Software\Wow6432Node\ and before the product
        /// name to form the key the tests write to.
        /// </summary>
        private const string InstalledVersionInfo = @"Thermo Scientific\Installed Version Info\";

        private static readonly Assembly TestAssembly = typeof(ProductInformationTests).Assembly;

        [Fact]
        public void ReadsTheAssemblyAttributes()
        {
            var info = new ProductInformation(TestAssembly);

            Assert.Equal(ProductReleaseType.Beta, info.ReleaseType);
            Assert.Equal("TEST-ID", info.ProductId);
            Assert.Equal("Test Tagline", info.Tagline);
            Assert.Equal("Test Product", info.ProductName);
            Assert.Equal("Test Company", info.CompanyName);
            Assert.Equal("Test Title", info.Title);
            Assert.Equal("Test Description", info.Description);
            Assert.Equal("Test Copyright", info.Copyright);
            Assert.Equal("Test Trademark", info.Trademark);
            Assert.Equal("1.2.3.4", info.Version);
        }

        [Fact]
        public void AnAssemblyWithoutProductAttributesIsReleasedWithoutIdOrTagline()
        {
            // The core library assembly carries none of the product attributes, so only the
            // defaults can appear.
            var info = new ProductInformation(typeof(object).Assembly);

            Assert.Equal(ProductReleaseType.Released, info.ReleaseType);
            Assert.Null(info.ProductId);
            Assert.Null(info.Tagline);
        }

        /// <summary>
        /// The cases put the values either in a version subkey or directly in the product key,
        /// under either root, and expect each placement to be found.
        /// </summary>
        [Theory]
        [InlineData(@"Software\", @"\2.0")]
        [InlineData(@"Software\", "")]
        [InlineData(@"Software\Wow6432Node\", @"\2.0")]
        public void RegistryValuesReplaceTheAssemblyOnes(string root, string versionKey)
        {
            // A fresh GUID in the name keeps the key unique, so earlier or parallel runs cannot
            // supply values.
            var name = "Test" + Guid.NewGuid().ToString("N");
            var productKeyPath = root + InstalledVersionInfo + name;
            // The 64-bit view is opened explicitly so the Wow6432Node path is written exactly as
            // given and is not redirected.
            var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            try
            {
                using (var key = localMachine.CreateSubKey(productKeyPath + versionKey))
                {
                    key.SetValue("Description", "Installed Description");
                    key.SetValue("Release Date", "2024-03-15");
                }

                // Passing the name makes the lookup use the registry; the description and release
                // date are expected from there, while ProductName still comes from the assembly.
                var info = new ProductInformation(TestAssembly, name);

                Assert.Equal("Installed Description", info.Description);
                Assert.Equal(new DateTime(2024, 3, 15), info.BuildDate);
                Assert.Equal("Test Product", info.ProductName);
            }
            finally
            {
                // Deleting the product key also removes any version subkey; false ignores a key
                // that was never created.
                localMachine.DeleteSubKeyTree(productKeyPath, false);
            }
        }

        [Fact]
        public void AnUnknownOrUnparsableRegistryEntryChangesNothing()
        {
            var name = "Test" + Guid.NewGuid().ToString("N");
            var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            // Built without a name, so it holds only the assembly values that both registry cases
            // must match.
            var expected = new ProductInformation(TestAssembly);
            try
            {
                using (var key = localMachine.CreateSubKey(@"Software\" + InstalledVersionInfo + name))
                {
                    // An unparsable date must leave the build date unchanged rather than throw.
                    key.SetValue("Release Date", "not a date");
                }

                // No key exists for this name, so nothing should be replaced.
                var unknown = new ProductInformation(TestAssembly, "Unknown" + name);
                var unparsable = new ProductInformation(TestAssembly, name);

                Assert.Equal(expected.Description, unknown.Description);
                Assert.Equal(expected.BuildDate, unknown.BuildDate);
                Assert.Equal(expected.Description, unparsable.Description);
                Assert.Equal(expected.BuildDate, unparsable.BuildDate);
            }
            finally
            {
                localMachine.DeleteSubKeyTree(@"Software\" + InstalledVersionInfo + name, false);
            }
        }
    }
}
