/*
 * Hosts the add-on's WPF dockable pane inside Revit. The constructor binds the control to a new
 * SYTAVO_MainViewViewModel, listens to its PropertyChanged event and to the view model's static
 * SubPropertyChanged event, stamps the assembly version and starts a background update check. When
 * the view model's Typeverbinding changes, UpdateFeature decodes that type code back into Length,
 * Productcode and Strength on the same view model. Button handlers raise the insert event on
 * DraveNiaApp or open web pages in the default browser. Dispose removes the static event
 * subscription, which otherwise keeps this panel reachable.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraveNia.RVT26.Plugin;
using DraveNia.RVT26.Viewmodels;
using DalnoVex;
using DalnoVex.ApiConnectors;

namespace DraveNia.RVT26
{
    /// <summary>
    /// Interaction logic for MainToolPanel.xaml
    /// </summary>
    public partial class MainToolPanel : System.Windows.Controls.UserControl, IDockablePaneProvider, IDisposable
    {
        /// <summary>
        /// Points to the most recently constructed panel, because each constructor overwrites it.
        /// </summary>
        public static MainToolPanel Instance { get; private set; }
        /// <summary>
        /// This counter is static, so the limit on update checks counts across every panel instance
        /// in the process, not per panel.
        /// </summary>
        private static int numberOfChecks;
        private SYTAVO_MainViewViewModel viewmodel { get; set; } = null;
        public MainToolPanel()
        {
            // InitializeComponent runs first so that named elements such as Vdbversion and
            // UpdatesAvailable exist before SetVersion and the update check use them.
            this.InitializeComponent();
            this.DataContext = viewmodel = new SYTAVO_MainViewViewModel();
            Instance = this;
            SYTAVO_MainViewViewModel.SubPropertyChanged += Viewmodel_SubPropertyChanged;
    
            viewmodel.PropertyChanged += Viewmodel_PropertyChanged;

            LoadProperties();
            SetVersion();
            // The task is started and not awaited. CheckUpdatesAsync catches exceptions from the
            // lookup itself, so a failed request does not escape as an unobserved fault.
            _ = CheckUpdatesAsync();
        }

        public async Task CheckUpdatesAsync()
        {
            try
            {
                // Checks run only while the counter is 0 to 4, so there are at most five per
                // process. A call that returns here adds nothing to the counter, but a failed call
                // still counts, because the increment comes after the catch.
                if (numberOfChecks > 4)
                    return;
                (string version, string info) = await UpdateChecker.GetLatestUpdateAsync("https://updates.example/addon/update.txt") ;
                System.Console.WriteLine($"Latest Version: {version}\nInfo: {info}");

      
                var assembly = typeof(MainToolPanel).Assembly;
                var assemblyVersion = assembly.GetName().Version;


                
                var currentVersion = $"{assemblyVersion.Major}.{assemblyVersion.Minor}";


                // Dispatcher.Invoke runs the visibility change on the control's UI thread,
                // whatever thread the await resumed on.
                UpdatesAvailable.Dispatcher.Invoke(() =>
                {
                    // The fetched text is lowercased and stripped of leading 'v' characters, so
                    // "V1.3" matches "1.3". Any string inequality shows the indicator, not only a
                    // newer version.
                    if (currentVersion != version.ToLower().TrimStart('v'))
                    {
                        UpdatesAvailable.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        UpdatesAvailable.Visibility = Visibility.Collapsed;
                    }
                });

            }
            catch (Exception)
            {
            }
            numberOfChecks += 1;
        }

        private void SetVersion()
        {
            var assembly = typeof(MainToolPanel).Assembly;
            var version = assembly.GetName().Version;
            // Shows the same Major.Minor pair that CheckUpdatesAsync compares, with a 'v' prefix,
            // for example "v1.3".
            Vdbversion.Text = $"v{version.Major}.{version.Minor}";


        }

        private void Viewmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
      

            // Other view-model properties are ignored here, so UpdateFeature's own writes to
            // Length, Productcode and Strength do not loop back through this branch.
            if (e.PropertyName == "Typeverbinding")
            {
                UpdateFeature(viewmodel.Typeverbinding);
            }


        }

        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;
            // Revit calls this when the pane is registered. The pane starts hidden and docks on
            // the right as a tab behind the Properties palette, never narrower than 388.
            data.VisibleByDefault = false;
            data.InitialState = new DockablePaneState
            {
                DockPosition = DockPosition.Right,
                TabBehind = DockablePanes.BuiltInDockablePanes.PropertiesPalette,
                MinimumWidth = 388,
            };
        }

        /// <summary>
        /// Receives item changes that the view model forwards through its static SubPropertyChanged
        /// event. The sender is the Item that changed, not the view model.
        /// </summary>
        private void Viewmodel_SubPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            SelroTiaBranding.Items.PropertyBlueprint.Item item = (sender as SelroTiaBranding.Items.PropertyBlueprint.Item);
            if (item.PropertyName == "Typeverbinding")
            {
            }
        }

        public void SetSelectedComponent(System.ComponentModel.Component component)
        {

           
        }

        public void UpdateFeature(string data)
        {
            // Create a RegEx pattern for the variable format
            string pattern = @"^(\d{4})([a-zA-Z]{2})(\d{3})(\d{3,4})$";

            Regex regex = new Regex(pattern);
            Match match = regex.Match(data);

            // Input that does not match leaves the view model unchanged.
            if (match.Success)
            {
                // Parse the parameters from the input string
                string productcode = match.Groups[2].Value;
                string subtype = match.Groups[2].Value;
                // Leading zeros drop out: "013" parses to 13 and is shown as "13 kN", and "085"
                // parses to 85 and is shown as "85 mm". These match the view model's defaults.
                double strength = double.Parse(match.Groups[3].Value);
                int hoogte = int.Parse(match.Groups[4].Value);


                viewmodel.Length = $"{hoogte} mm";
                viewmodel.Productcode = productcode;
                viewmodel.Strength = $"{strength} kN";
            }
        }
        public class PropertyItem
        {
            public string Name { get; set; }
            public string Value { get; set; }

            public PropertyItem(string name, string value)
            {
                Name = name;
                Value = value;
            }
        }

        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // UseShellExecute lets the operating system open the address in the default browser
            // instead of starting it as an executable.
            Process.Start(new ProcessStartInfo
            {
                FileName = "https://anchors.example/",
                UseShellExecute = true
            });
        }

        private void PlaceAddOn(object sender, RoutedEventArgs e)
        {
            // The placement work is handed to DraveNiaApp.InsertObjEvent rather than done in this
            // click handler.
            DraveNiaApp.InsertObjEvent.Raise();

            _ = Task.Run(() =>
            {



            });

        }

        private void LoadProperties()
        {
            var propertyItems = new List<PropertyItem>
            {
                new PropertyItem("Level", "00 begane grond"),
                new PropertyItem("Host", "Level: 00 begane grond"),
                new PropertyItem("Offset from Host", "0,00"),
                new PropertyItem("Moves With Nearby Elements", "☐"),
                new PropertyItem("Phase Created", "2. nieuwbouw"),
                new PropertyItem("Phase Demolished", "None"),
                new PropertyItem("IfcExportAs", "IfcSite"),
                new PropertyItem("IFC Predefined Type", ""),
                new PropertyItem("Export to IFC As", "IfcSite"),
                new PropertyItem("Export to IFC", "By Type"),
                new PropertyItem("IfcGUID", "1OQbrQZ2v2HRWxd9x...")
            };
        }

        private void ModifyAddOn(object sender, RoutedEventArgs e)
        {
            DependencyObject parent = this.Parent;


        }

        private void GoToBlijeBerekening(object sender, RoutedEventArgs e)
        {

            // The page is chosen by the sending control's Name. Only the control named
            // SeeOnlineButton opens the product page; every other sender opens the calculation
            // page.
            if ((sender as Control).Name == "SeeOnlineButton")
            {

                Process.Start(new ProcessStartInfo
                {
                    FileName = "https://anchors.example/product/kogelkopanker-systeem/",
                    UseShellExecute = true
                });

            }
            else
            {

                Process.Start(new ProcessStartInfo
                {
                    FileName = "https://anchors.example/berekening-transportankers/",
                    UseShellExecute = true
                });

            }



        }

        private void CopyAddOn(object sender, RoutedEventArgs e)
        {
        }

        public void Dispose()
        {
            // The static event holds a reference to this panel through its handler until the
            // handler is removed here.
            SYTAVO_MainViewViewModel.SubPropertyChanged -= Viewmodel_SubPropertyChanged;
        }

        private void Expander_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void downloadUpdate(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = "https://anchors.example/software/#bim-plugins",
                UseShellExecute = true
            });
        }
    }
}
