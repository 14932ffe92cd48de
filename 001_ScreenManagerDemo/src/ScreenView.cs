using System.Windows.Controls;

namespace ScreenManagerDemo
{
    internal static class ScreenView
    {
        /// <summary>
        /// A null view or one with no parent is ignored.
        /// </summary>
        internal static void CloseView(UserControl view)
        {
            NavigationView.CloseView(view);
        }

        /// <summary>
        /// If the channel has no container, NavigationView.ShowView returns without showing the
        /// view.
        /// </summary>
        internal static void ShowView(UserControl view, string channel)
        {
            // Get virtual channel to have a physical hardware channel
            var element = ScreenManager.ScreenManager.GetChannelContainer(channel);

            NavigationView.ShowView(view, element);
        }
    }
}
