/*
 * Shows the inspection filter dialog and ties its lifetime to the view model. The window follows
 * whichever view model is its DataContext and closes when that view model raises CloseRequested.
 */
using System.Windows;

namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    public partial class InspectionFilteringWindow : Window
    {
        public InspectionFilteringWindow()
        {
            InitializeComponent();
            // Closes when the view model reports Ok or Cancel; closing by the frame counts as Cancel.
            DataContextChanged += (s, e) =>
            {
                if (e.OldValue is InspectionFilteringViewModel oldViewModel)
                    oldViewModel.CloseRequested -= CloseRequested;
                if (e.NewValue is InspectionFilteringViewModel newViewModel)
                    newViewModel.CloseRequested += CloseRequested;
            };
            Closing += (s, e) =>
            {
                if (DataContext is InspectionFilteringViewModel viewModel)
                {
                    // Unsubscribing first stops the Cancel below from calling Close again while
                    // the window is closing. After Ok the result is already set, so this Cancel
                    // leaves it unchanged.
                    viewModel.CloseRequested -= CloseRequested;
                    viewModel.CancelCommand.Execute(null);
                }
            };
        }

        private void CloseRequested(object sender, System.EventArgs e)
        {
            ((InspectionFilteringViewModel)sender).CloseRequested -= CloseRequested;
            Close();
        }
    }
}
