/*
 * Resolves channel names to UI containers inside configured WPF windows, and also identifies
 * monitors and controls their power. GetChannelContainer reads the screenManagerSection once,
 * finds the window listing the channel, reuses an open window of that Name or creates one on its
 * configured monitor, then caches all of that window's containers in Containers. The power methods
 * send WM_SYSCOMMAND with SC_MONITORPOWER to a window handle.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using ScreenManager.Configuration;
using Application = System.Windows.Application;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Panel = System.Windows.Controls.Panel;

namespace ScreenManager
{
	public static class ScreenManager
	{
		/// <summary>
		/// Maps each channel to its container; it is filled for all views of a window at once and
		/// never cleared, so a null result for a channel is cached too.
		/// </summary>
		private static readonly Dictionary<string, FrameworkElement>
			Containers = new Dictionary<string, FrameworkElement>();

		/// <summary>
		/// Window instances keyed by configured window name; the first one stored for a name is
		/// kept.
		/// </summary>
		private static readonly Dictionary<string, object> Windows = new Dictionary<string, object>();

		/// <summary>
		/// SC_MONITORPOWER command sent with WM_SYSCOMMAND; lParam selects on (-1), low power (1)
		/// or off (2).
		/// </summary>
		private const int ScMonitorpower = 0xF170;

		private const int WmSyscommand = 0x0112;

		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint wMsg, uint wParam, int lParam);

		private static ScreenManagerSection currentConfiguration;
		private static bool isInizialized;

		public static FrameworkElement GetChannelContainer(string channel,
			params object[] parameters)
		{
			if (!isInizialized) Inicialize();
			if (Containers.ContainsKey(channel)) return Containers[channel];

			// Not cached yet: find the configured window that declares this channel.
			var win = GetWindowContainer(channel);
			if (win != null)
			{
				// Reuse an open window whose Name equals the configured name, so a configured
				// window is not created again while it stays open.
				var wininstance =
					Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.Name == win.Name);
				if (wininstance == null)
				{
					var type = Type.GetType(win.Type);
					if (type == null)
						throw new Exception(string.Format("Error in ScreenManager creating intance of {0} for window '{1}'."
							+ Environment.NewLine + " Configuration line number: {2}, config file: {3}"
							, win.Type, win.Name, win.ElementInformation.LineNumber, win.ElementInformation.Source));

					// parameters are passed as constructor arguments, so they must match a
					// constructor of the configured type.
					wininstance = (Window)Activator.CreateInstance(type, parameters);
					wininstance.Name = win.Name;

					var screen = GetScreen(win);
					wininstance.Left = screen.WorkingArea.Left;
					wininstance.Top = screen.WorkingArea.Top;
					wininstance.Width = screen.WorkingArea.Width;
					wininstance.Height = screen.WorkingArea.Height;
					var winState = win.WindowState;
					// Shown minimized first; the configured state is applied in the Loaded
					// handler, passing through Maximized before it.
					wininstance.WindowState = WindowState.Minimized;

					wininstance.Loaded += (s, e) =>
					{
						var newwin = s as Window;
						if (newwin != null && winState != WindowState.Minimized)
						{
							newwin.WindowState = WindowState.Maximized;
							newwin.WindowState = winState;
						}
					};
					wininstance.Show();
				}
				if (!Windows.ContainsKey(win.Name)) Windows.Add(win.Name, wininstance);

				// Every container view of this window is resolved now, not just the requested
				// channel; existing entries are kept.
				win.ContainerViews.OfType<ContainerView>()
					.ToList().ForEach(
						c =>
						{
							if (!Containers.ContainsKey(c.Name))
								Containers.Add(c.Name, GetContainer(wininstance, c.ContainerName));
						});

				// Returns null when no element with the configured containerName was found.
				if (Containers.ContainsKey(channel)) return Containers[channel];
			}

			return null;
		}

		/// <summary>
		/// Depth-first search that descends only through Decorator children and Panel children,
		/// checking each child's Name before its subtree.
		/// </summary>
		private static FrameworkElement FindContainer(FrameworkElement uiElement, string containerName)
		{
			if (uiElement is Decorator)
			{
				if ((uiElement as Decorator).Child is FrameworkElement)
				{
					var element = (uiElement as Decorator).Child as FrameworkElement;
					if (element != null && element.Name == containerName)
						return element;
					return FindContainer(element, containerName);
				}
			}
			else if (uiElement is Panel)
			{
				var panel = uiElement as Panel;
				if (panel != null && panel.Children != null)
					foreach (FrameworkElement child in panel.Children)
					{
						if (child.Name == containerName) return child;
						var element = FindContainer(child, containerName);
						if (element != null)
							return element;
					}
			}
			return null;
		}

		private static FrameworkElement GetContainer(object wininstance, string containerName)
		{
			if (wininstance is Window)
			{
				var window = wininstance as Window;
				// The root itself is tested here because FindContainer only compares descendants;
				// a null or non-FrameworkElement Content yields null.
				var rootElement = window.Content as FrameworkElement;
				if (rootElement != null && rootElement.Name == containerName)
					return rootElement;
				return FindContainer(rootElement, containerName);
			}
			return null;
		}

		/// <summary>
		/// A numeric screen setting is an index into Screen.AllScreens, e.g. "1" is the second
		/// monitor; any non-numeric value such as "Main" selects the primary screen. A number that
		/// is not an index is replaced by OnNoScreenAvailable, read the same way, when
		/// RedirectionOnNoAvailable is on; otherwise it throws.
		/// </summary>
		private static Screen GetScreen(SMWindow window)
		{
			var screenSetting = window.Screen;
			int possitionScreen;
			// Example with two monitors and redirection on: "3" is out of range, so
			// onNoScreenAvailable "Main" is used and the primary screen returned; a fallback
			// number is not range-checked again.
			if (currentConfiguration.RedirectionOnNoAvailable && int.TryParse(screenSetting, out possitionScreen)
				&& (possitionScreen < 0 || possitionScreen >= Screen.AllScreens.Length))
				screenSetting = window.OnNoScreenAvailable;
			if (int.TryParse(screenSetting, out possitionScreen))
				return Screen.AllScreens[possitionScreen];
			return Screen.PrimaryScreen;
		}

		private static SMWindow GetWindowContainer(string channel)
		{
			// Searches windows in configuration order and returns the first whose container views
			// include the channel; null if none.
			return currentConfiguration.Windows.Cast<SMWindow>()
				.SelectMany(w => w.ContainerViews.Cast<ContainerView>(),
					(w, cv) => new { w, cv })
				.Where(c => c.cv.Name == channel).Select(c => c.w)
				.FirstOrDefault();
		}

		private static void Inicialize()
		{
			currentConfiguration =
				(ScreenManagerSection)ConfigurationManager.GetSection("screenManagerSection");
			isInizialized = true;
		}

		/// <summary>
		/// Shows each monitor's index in Screen.AllScreens for the given time. The dispatcher keeps
		/// running while it waits, so the windows are rendered before they are closed.
		/// </summary>
		public static void Identify(int miliseconds)
		{
			var windows = new List<Window>();
			for (var i = 0; i < Screen.AllScreens.Length; i++)
			{
				var screen = Screen.AllScreens[i];
				var window = CreateIdentifiedWindow(screen, i);
				window.Show();
				windows.Add(window);
			}
			var frame = new DispatcherFrame();
			var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(miliseconds) };
			// The one-shot timer ends the nested frame by clearing Continue, so PushFrame returns
			// after the given time and the windows are closed.
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				frame.Continue = false;
			};
			timer.Start();
			Dispatcher.PushFrame(frame);
			foreach (var window in windows)
			{
				window.Close();
			}
		}

		/// <summary>
		/// lParam 1 asks the monitor to enter low-power mode.
		/// </summary>
		public static void TurnEnergySaver()
		{
			// Without a main window a new, never shown Window is used; EnsureHandle creates its
			// HWND so the message has a target.
			var wpfWindow = Application.Current.MainWindow ?? new Window();
			SendMessage(new WindowInteropHelper(wpfWindow).EnsureHandle(), WmSyscommand, ScMonitorpower, 1);
		}

		public static void TurnOff()
		{
			// Only acts when a main window exists and already has an HwndSource; otherwise nothing
			// is sent.
			if (Application.Current.MainWindow != null)
			{
				var win32Window = PresentationSource.FromVisual(Application.Current.MainWindow) as HwndSource;
				if (win32Window != null)
					SendMessage(win32Window.Handle, WmSyscommand, ScMonitorpower, 2);
			}
		}

		public static void TurnOn()
		{
			var wpfWindow = Application.Current.MainWindow ?? new Window();
			SendMessage(new WindowInteropHelper(wpfWindow).EnsureHandle(), WmSyscommand, ScMonitorpower, -1);
		}

		/// <summary>
		/// Builds a transparent, borderless, topmost window over the screen's working area showing
		/// the identifier in large type.
		/// </summary>
		private static Window CreateIdentifiedWindow(Screen screen, int identifier)
		{
			var grid = new Grid();
			var newWindow = new Window
			{
				WindowStartupLocation = WindowStartupLocation.Manual,
				Content = grid,
				AllowsTransparency = true,
				WindowStyle = WindowStyle.None,
				Left = screen.WorkingArea.Left,
				Top = screen.WorkingArea.Top,
				Width = screen.WorkingArea.Width,
				Height = screen.WorkingArea.Height,
				Background = Brushes.Transparent,
				ResizeMode = ResizeMode.NoResize,
				ShowInTaskbar = false,
				Topmost = true
			};

			// A slightly larger black copy sits behind the white text, shifted by its negative
			// margin, giving the digits a dark edge.
			var numberText1 = new TextBlock
			{
				Margin = new Thickness(-3, -1, -1, -1),
				FontSize = 184,
				FontFamily = new FontFamily("Arial Black"),
				Foreground = Brushes.Black,
				FontWeight = FontWeights.ExtraBold,
				VerticalAlignment = VerticalAlignment.Center,
				HorizontalAlignment = HorizontalAlignment.Center
			};
			var numberText2 =
				new TextBlock
				{
					Text = identifier.ToString(CultureInfo.InvariantCulture),
					FontSize = 180,
					FontFamily = new FontFamily("Arial Black"),
					Foreground = Brushes.GhostWhite,
					FontWeight = FontWeights.DemiBold,
					VerticalAlignment = VerticalAlignment.Center,
					HorizontalAlignment = HorizontalAlignment.Center
				};
			numberText1.Text = numberText2.Text;

			grid.Children.Add(numberText1);
			grid.Children.Add(numberText2);

			return newWindow;
		}
	}
}
