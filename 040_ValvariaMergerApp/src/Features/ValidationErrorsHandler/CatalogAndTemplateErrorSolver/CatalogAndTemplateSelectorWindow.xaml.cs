/*
 * Code-behind for a dialog where the user picks one template combination from a list box. Select
 * writes the chosen TemplateSelectorItem into the DataContext view model and closes with
 * DialogResult true; Cancel closes with false. The Select button is enabled only while an item is
 * selected, and loading preselects the first item when the list is not empty.
 */
using Autofac;
using TORLATIX.Core;

using System.Windows;
using System.Windows.Controls;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    public partial class CatalogAndTemplateSelectorWindow
    {
        public CatalogAndTemplateSelectorWindow()
        {
            InitializeComponent();
        }

        private void ButtonSelectClick(object sender, RoutedEventArgs e)
        {
            ( DataContext as CatalogAndTemplateSelectorViewModel ).SelectedTemplate = listBox.SelectedItem as TemplateSelectorItem;

            // The selection has been stored on the view model before this line, so a caller that
            // sees true can read SelectedTemplate.
            DialogResult = true;
        }
        private void ButtonCancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        private void listBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            btnSelect.IsEnabled = listBox.SelectedItems.Count > 0;
        }

        private void MetroWindow_Loaded( object sender, RoutedEventArgs e )
        {
            if ( listBox.Items.Count > 0 )
                listBox.SelectedIndex = 0;
        }
    }
}
