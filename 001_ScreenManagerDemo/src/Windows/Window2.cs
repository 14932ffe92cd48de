/*
 * A window whose constructor only loads its markup-defined content.
 */
using System.Windows;

namespace ScreenManagerDemo.Windows
{
    public partial class Window2 : Window
    {
        public Window2()
        {
            this.InitializeComponent();
        }
    }
}
