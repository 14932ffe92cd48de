/*
 * Places eight new View controls, labelled "1" to "8", into containers looked up by the names
 * channel1 to channel8 when the application starts, then runs a fixed sequence of ScreenManager
 * calls with pauses.
 */
using System.Windows;
using System.Threading;
using ScreenManagerDemo.Views;

namespace ScreenManagerDemo
{
    public partial class App
    {
        public App()
        {
            // Subscribing in the constructor attaches the handler before the Startup event is
            // raised.
            Startup += App_Startup;
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            ScreenView.ShowView(new View("1"), "channel1");
            ScreenView.ShowView(new View("2"), "channel2");
            ScreenView.ShowView(new View("3"), "channel3");
            ScreenView.ShowView(new View("4"), "channel4");
            ScreenView.ShowView(new View("5"), "channel5");
            ScreenView.ShowView(new View("6"), "channel6");
            ScreenView.ShowView(new View("7"), "channel7");
            ScreenView.ShowView(new View("8"), "channel8");

            ScreenManager.ScreenManager.Identify(3000);
            ScreenManager.ScreenManager.TurnOff();
            // These sleeps block the UI thread, so nothing renders or responds during them.
            Thread.Sleep(500);
            ScreenManager.ScreenManager.TurnOn();
            Thread.Sleep(2000);
        }
    }
}
