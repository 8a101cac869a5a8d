/*
 * Builds a printable error report as a WPF FlowDocument with five paragraphs: a shaded title,
 * product details from the entry assembly's attributes, runtime environment details, facts about
 * the innermost exception, and the exception's full text split into lines. Each section begins
 * with a shared paragraph helper that adds an underlined heading. Values follow as tab-indented
 * labels with bold text, separated by line breaks. The helpers are static and hold no state, and
 * only the public method puts them together, in a fixed order, into a new document on each call. A
 * null exception still yields a full document, with NONE in both exception sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Holds no state, so one instance can build any number of reports.
    /// </summary>
    public class ExceptionToFlowDocumentConverter : IExceptionToFlowDocumentConverter
    {
        /// <summary>Creates a paragraph to display a "header" of the error-report.</summary>
        /// <returns>Constructed paragraph.</returns>
        private static Paragraph CreateHeaderParagraph()
        {
            // Fixed title text on a light grey band, with 12 units of space below it before the
            // first section.
            var paragraph = new Paragraph(new Run("Application Error Report"))
            {
                TextAlignment = TextAlignment.Center,
                FontSize = 18,
                FontWeight = FontWeights.Bold,
                Padding = new Thickness(8),
                Margin = new Thickness(0, 0, 0, 12),
                Background = new SolidColorBrush(Color.FromRgb(240, 240, 240)),
            };

            return paragraph;
        }

        /// <summary>Creates a paragraph containing the specified heading text.</summary>
        /// <param name="headingText">Heading text.</param>
        /// <returns>Constructed paragraph.</returns>
        private static Paragraph CreateParagraph(string headingText)
        {
            var paragraph = new Paragraph
            {
                TextAlignment = TextAlignment.Left,
                Margin = new Thickness(0, 0, 0, 8)
            };

            // A null or empty heading yields a bare paragraph with only the bottom margin;
            // otherwise a line break follows the heading so the caller's runs start on the next
            // line.
            if (!string.IsNullOrEmpty(headingText))
            {
                paragraph.Inlines.Add(new Run(headingText)
                {
                    FontSize = 16,
                    FontWeight = FontWeights.Bold,
                    TextDecorations = TextDecorations.Underline
                });

                paragraph.Inlines.Add(new LineBreak());
            }

            return paragraph;
        }

        /// <summary>Creates a paragraph containing the product information.</summary>
        /// <returns>Constructed paragraph.</returns>
        private static Paragraph CreateProductInformationParagraph()
        {
            // GetEntryAssembly can return null when hosted from unmanaged code; every field is then
            // empty.
            var entryAssembly = Assembly.GetEntryAssembly();
            // Each lookup falls back to an empty string when the attribute is missing, so every
            // label still prints.
            var titleAttribute = GetAssemblyAttribute<AssemblyTitleAttribute>(entryAssembly);
            var title = titleAttribute == null ? string.Empty : titleAttribute.Title;
            var productAttribute = GetAssemblyAttribute<AssemblyProductAttribute>(entryAssembly);
            var product = productAttribute == null ? string.Empty : productAttribute.Product;
            var versionAttribute = GetAssemblyAttribute<AssemblyFileVersionAttribute>(entryAssembly);
            var version = versionAttribute == null ? string.Empty : versionAttribute.Version;

            var paragraph = CreateParagraph("Product Information");
            // The last entry has no trailing line break because the paragraph ends the section;
            // Bits describes the running process, while the operating system's bitness appears in
            // the environment section.
            paragraph.Inlines.AddRange(new Inline[]
            {
                new Run("\tTitle: "), new Run(title) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tProduct: "), new Run(product) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tVersion: "), new Run(version) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tBits: "), new Run(Environment.Is64BitProcess ? "64-bit" : "32-bit") { FontWeight = FontWeights.Bold }
            });

            return paragraph;
        }

        /// <summary>Creates a paragraph containing the root exception information.</summary>
        /// <param name="exception">Exception whose information is to be displayed.</param>
        /// <returns>Constructed paragraph.</returns>
        private static Paragraph CreateRootExceptionInformationParagraph(Exception exception)
        {
            var paragraph = CreateParagraph("Root Exception Information");

            // A null exception is shown as NONE, as in the exception details section.
            if (exception == null)
            {
                paragraph.Inlines.Add(new Run("NONE"));
                return paragraph;
            }

            // Walks to the innermost exception, which is where the fault first arose.
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            // TargetSite can be null, for example for an exception that was never thrown; the
            // method name is then empty and the declaring type and assembly lines are left out.
            var targetSite = exception.TargetSite;
            var declaringType = (targetSite == null) ? null : targetSite.DeclaringType;
            var assembly = (declaringType == null) ? null : declaringType.Assembly;
            var methodName = (targetSite == null) ? string.Empty : targetSite.Name;

            // Message, type and method always appear; each optional block below begins with its
            // own line break, so skipping one leaves no blank line.
            paragraph.Inlines.AddRange(new Inline[]
            {
                new Run("\tMessage: "), new Run(exception.Message) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tException Type: "), new Run(exception.GetType().ToString()) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tMethod Name: "), new Run(methodName) { FontWeight = FontWeights.Bold }
            });

            if (declaringType != null)
            {
                paragraph.Inlines.AddRange(new Inline[]
                {
                    new LineBreak(),
                    new Run("\tDeclaring Type: "), new Run(declaringType.ToString()) { FontWeight = FontWeights.Bold }
                });
            }

            if (assembly != null)
            {
                // The version shown here comes from the assembly where the fault arose, not from
                // the entry assembly used in the product section.
                var versionAttribute = GetAssemblyAttribute<AssemblyFileVersionAttribute>(assembly);
                var version = versionAttribute == null ? string.Empty : versionAttribute.Version;

                // Location is an empty string for an assembly loaded from bytes, which leaves that
                // value blank.
                paragraph.Inlines.AddRange(new Inline[]
                {
                    new LineBreak(),
                    new Run("\tAssembly Location: "), new Run(assembly.Location) { FontWeight = FontWeights.Bold }, new LineBreak(),
                    new Run("\tAssembly Version: "), new Run(version) { FontWeight = FontWeights.Bold }
                });
            }

            return paragraph;
        }

        /// <summary>Creates a paragraph for displaying the exception.</summary>
        /// <param name="exception">Exception to display; can be null.</param>
        /// <returns>Constructed paragraph.</returns>
        private static Paragraph CreateExceptionParagraph(Exception exception)
        {
            var paragraph = CreateParagraph("Exception Details");

            if (exception == null)
            {
                paragraph.Inlines.Add(new Run("NONE"));
            }
            else
            {
                // ToString includes the chain of inner exceptions and stack traces, and each of
                // its lines becomes its own run.
                paragraph.Inlines.AddRange(ConvertStringToInlines(exception.ToString()));
            }

            return paragraph;
        }

        /// <summary>Creates a paragraph for displaying the environment information.</summary>
        /// <returns>Constructed paragraph.</returns>
        private static Paragraph CreateEnvironmentParagraph()
        {
            // Appends the operating system's bitness in parentheses, such as (64-bit), after the
            // OS version text.
            var osVersion = string.Format("{0} ({1}-bit)",
                Environment.OSVersion,
                Environment.Is64BitOperatingSystem ? 64 : 32);

            // Time uses the culture's general short date and time format; WorkingSet is the
            // process's physical memory in bytes, grouped by "n0", so 52428800 shows as 52,428,800
            // under en-US.
            var inlines = new Inline[]
            {
                new Run("\tWhen: "), new Run(DateTime.Now.ToString("g")) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tOS Version: "), new Run(osVersion) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tCLR Version: "), new Run(Environment.Version.ToString()) { FontWeight = FontWeights.Bold }, new LineBreak(),
                new Run("\tWorkingSet: "), new Run(Environment.WorkingSet.ToString("n0")) { FontWeight = FontWeights.Bold },
            };

            var paragraph = CreateParagraph("Environment");
            paragraph.Inlines.AddRange(inlines);

            return paragraph;
        }
        
        /// <summary>Converts a string into a sequence of inlines suitable for output to the flow-document.</summary>
        /// <param name="s">String to convert.</param>
        /// <returns>An enumerator of inlines.</returns>
        private static IEnumerable<Inline> ConvertStringToInlines(string s)
        {
            // A null string produces no inlines at all.
            if (s == null)
            {
                yield break;
            }

            // Removing carriage returns first makes CRLF and LF endings split the same way:
            // "a\r\nb" becomes "a\nb" and splits into "a" and "b".
            s = s.Replace("\r", string.Empty);
            var lines = s.Split('\n');

            foreach (var line in lines)
            {
                // Every line, the last one included, is followed by a break; a trailing newline in
                // the input leaves an empty final run.
                yield return new Run(line);
                yield return new LineBreak();
            }
        }

        /// <summary>
        /// Used by the product and root-exception sections for the title, product and file-version
        /// attributes.
        /// </summary>
        private static T GetAssemblyAttribute<T>(Assembly assembly)
            where T : Attribute
        {
            // Non-inherited attributes only; the first match is cast, and null comes back when the
            // assembly is null or lacks the attribute.
            return (assembly == null) ? null : (T)assembly.GetCustomAttributes(typeof(T), false).FirstOrDefault();
        }

        #region IExceptionToFlowDocumentConverter Members

        public FlowDocument CreateFlowDocumentFromException(Exception exception)
        {
            // 48 units of padding on every side; the print path later sets the page size and
            // column width but leaves this padding as it is.
            var flowDocument = new FlowDocument
            {
                PagePadding = new Thickness(48)
            };


            // Sections appear in this order, and each call builds new paragraphs, so no document
            // shares blocks with another.
            flowDocument.Blocks.AddRange(new Block[]
            {
                CreateHeaderParagraph(),
                CreateProductInformationParagraph(),
                CreateEnvironmentParagraph(),
                CreateRootExceptionInformationParagraph(exception),
                CreateExceptionParagraph(exception)
            });

            return flowDocument;
        }

        #endregion // IExceptionToFlowDocumentConverter Members
    }
}
