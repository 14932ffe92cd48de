/*
 * A window whose constructor only loads its markup-defined content.
 */
using System.Windows;

namespace ScreenManagerDemo.Windows
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
        }
    }
}
