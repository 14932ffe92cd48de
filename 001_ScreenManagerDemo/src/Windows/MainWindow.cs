using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using ScreenManager;

namespace ScreenManagerDemo.Windows
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Content is defined in the matching XAML with two equal-width columns.
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
        }
    }
}
