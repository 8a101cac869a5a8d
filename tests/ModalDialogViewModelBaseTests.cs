/*
 * Checks that the dialog view model starts out holding its cancel result, and that executing the
 * select-result command with a choice stores that choice and raises a close request whose dialog
 * result is true.
 */
using ThermoFisher.UXLibrary.Common;
using Xunit;

namespace ThermoFisher.UXLibrary.Controls.Tests
{
    public class ModalDialogViewModelBaseTests
    {
        /// <summary>
        /// Subclass that sets CancelResult and exposes the protected Result through Chosen, so the
        /// test can read the outcome from outside.
        /// </summary>
        private class Dialog : ModalDialogViewModelBase
        {
            public Dialog(ModalDialogResult cancelResult)
            {
                CancelResult = cancelResult;
            }

            public ModalDialogResult Chosen
            {
                get { return Result; }
            }
        }

        [Fact]
        public void AChoiceSetsTheResultAndClosesElseTheResultIsTheCancelOne()
        {
            var cancel = new ModalDialogResult("Cancel");
            var yes = new ModalDialogResult("Yes");
            var dialog = new Dialog(cancel);
            CloseWindowRequestedEventArgs closeRequest = null;
            dialog.CloseWindowRequested += (sender, e) => closeRequest = e;

            Assert.Same(cancel, dialog.Chosen);

            dialog.SelectResultCommand.Execute(yes);

            Assert.Same(yes, dialog.Chosen);
            Assert.True(closeRequest.DialogResult);
        }
    }
}
