using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ThermoFisher.UXLibrary.Common;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Base of a modal dialog whose buttons are the allowed <see cref="ModalDialogResult"/>s: choosing
    /// one sets <see cref="Result"/> and closes the dialog.
    /// </summary>
    public abstract class ModalDialogViewModelBase : ViewModelBase, IWindowViewModel
    {
        private readonly ObservableCollection<ModalDialogResult> _allowedResults = new ObservableCollection<ModalDialogResult>();
        private string _title;
        private ModalDialogResult _result;
        private ModalDialogResult _defaultResult;
        private ModalDialogResult _cancelResult;

        /// <summary>Occurs when the dialog asks for its window to close.</summary>
        public event EventHandler<CloseWindowRequestedEventArgs> CloseWindowRequested;

        /// <summary>Initializes a new instance of the <see cref="ModalDialogViewModelBase"/> class.</summary>
        protected ModalDialogViewModelBase()
        {
            SelectResultCommand = new RelayCommand(SelectResult);
        }

        /// <summary>Gets or sets the dialog's title.</summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value, "Title"); }
        }

        /// <summary>Gets a value indicating whether the user may close the dialog without a choice.</summary>
        public virtual bool IsCloseAllowed
        {
            get { return true; }
        }

        /// <summary>Gets the command that chooses the <see cref="ModalDialogResult"/> given as its parameter and closes the dialog.</summary>
        public ICommand SelectResultCommand { get; private set; }

        /// <summary>Gets the allowed dialog-results, one button each.</summary>
        protected ObservableCollection<ModalDialogResult> AllowedResults
        {
            get { return _allowedResults; }
        }

        /// <summary>Gets or sets the chosen dialog-result; until one is chosen, the <see cref="CancelResult"/>.</summary>
        protected ModalDialogResult Result
        {
            get { return _result ?? _cancelResult; }
            set { SetProperty(ref _result, value, "Result"); }
        }

        /// <summary>Gets or sets the dialog-result chosen by the ENTER key.</summary>
        protected ModalDialogResult DefaultResult
        {
            get { return _defaultResult; }
            set { SetProperty(ref _defaultResult, value, "DefaultResult"); }
        }

        /// <summary>Gets or sets the dialog-result of a dialog closed without a choice.</summary>
        protected ModalDialogResult CancelResult
        {
            get { return _cancelResult; }
            set { SetProperty(ref _cancelResult, value, "CancelResult"); }
        }

        /// <summary>Replaces the allowed dialog-results.</summary>
        /// <param name="allowedResults">The new allowed dialog-results.</param>
        protected void SetAllowedResults(IEnumerable<ModalDialogResult> allowedResults)
        {
            _allowedResults.Clear();

            foreach (var allowedResult in allowedResults)
            {
                _allowedResults.Add(allowedResult);
            }
        }

        private void SelectResult(object result)
        {
            Result = result as ModalDialogResult;

            var handler = CloseWindowRequested;
            if (handler != null)
            {
                handler(this, new CloseWindowRequestedEventArgs(true));
            }
        }
    }
}
