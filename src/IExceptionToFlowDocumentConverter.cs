/*
 * Contract that turns an exception, which may be null, into a WPF FlowDocument report.
 */
using System;
using System.Windows.Documents;

namespace ThermoFisher.UXLibrary.Controls
{
    public interface IExceptionToFlowDocumentConverter
    {
        FlowDocument CreateFlowDocumentFromException(Exception exception);
    }
}
