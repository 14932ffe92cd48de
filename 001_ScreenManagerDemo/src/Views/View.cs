/*
 * A user control that displays the text passed to its constructor and can close itself.
 */
using System.Windows;
using System.Windows.Controls;

namespace ScreenManagerDemo.Views
{
    public partial class View : UserControl
    {
        public View() : this(null)
        {
        }

        public View(string info)
        {
            InitializeComponent();

            tbContent.Text = info;
        }

        private void BtnCloseClick(object sender, RoutedEventArgs e)
        {
            // View is itself a UserControl, so the search returns this control.
            ScreenView.CloseView(WpfHelpers.FindAncestorOrSelf<UserControl>(this));
        }
    }
}
