/*
 * Startup entry point of the add-in. It keeps the Revit application objects in static properties,
 * creates the tool panel, registers the dockable pane, adds a ribbon tab, panel and toggle button,
 * and creates the external event for inserting objects. Each registration step has its own
 * try/catch, so a failure shows a message box and the remaining steps still run; only an exception
 * outside those blocks makes startup return Failed.
 */
using Autodesk.Revit.UI;
using DraveNia.RVT26.Commands;
using DraveNia.RVT26.ExternalEvents;
using Syneria.Bim.RVT26.Extensions;
using System;

namespace DraveNia.RVT26.Plugin
{
    internal class DraveNiaApp : IExternalApplication
    {
        private MainToolPanel _mainToolPanel = null;

        #region Properties
        /// <summary>
        /// Static so that other code can reach the application objects; both are set at the very
        /// start of OnStartup.
        /// </summary>
        public static UIControlledApplication UICApp { get; set; }
        public static UIApplication UIApp { get; set; }

        /// <summary>
        /// Created together during startup; raising InsertObjEvent makes Revit run
        /// InsertObjHandler.Execute.
        /// </summary>
        public static InsertObjObject InsertObjHandler;
        public static ExternalEvent InsertObjEvent;

        #endregion

        #region IExternalApplication Methods
        public Result OnStartup(UIControlledApplication application)
        {
            UICApp = application;
            UIApp = application.GetUIApp();

            try
            {
                // Must run before RegisterDockPanel, which calls into _mainToolPanel.
                Initialize();

                //Register Plugin
                try
                {
                    RegisterDockPanel(application);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }

                //Register Ribbon Buttons
                try
                {
                    RegisterRibbon(application);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }

                //Register Events
                try
                {
                    InsertObjHandler = new InsertObjObject();
                    InsertObjEvent = ExternalEvent.Create(InsertObjHandler);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }



                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                return Result.Failed;
            }
        }

        private void Initialize()
        {
            string currentPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            _mainToolPanel = new MainToolPanel();
        }

        private void RegisterDockPanel(UIControlledApplication application)
        {
            DockablePaneProviderData _data = new DockablePaneProviderData();

            _mainToolPanel.SetupDockablePane(_data);

            DockablePaneId dockablePaneId = new DockablePaneId(Guid.Parse(BaseData.DOCKABLE_PANE_ID));

            // The tab name doubles as the pane title, and the GUID is the same one
            // ShowPluginCommand uses to find the pane.
            application.RegisterDockablePane(dockablePaneId, BaseData.RIBBON_TAB_NAME, new MainToolPanel());
        }

        private void RegisterRibbon(UIControlledApplication application)
        {
            try
            {
                // Creating a tab that already exists throws, so that error is ignored and the
                // panel is added to the existing tab.
                application.CreateRibbonTab(BaseData.RIBBON_TAB_NAME);
            }
            catch { }

            RibbonPanel _ribbonPanel = application.CreateRibbonPanel(BaseData.RIBBON_TAB_NAME, BaseData.RIBBON_PANE_NAME);
            _ribbonPanel.Title = BaseData.RIBBON_PANEL_TITLE;

            // The last argument must be the full type name of ShowPluginCommand in this assembly,
            // or the button cannot launch the command.
            PushButtonData _pushButtonData = new PushButtonData("Open Toolpanel", "Bekijk/Verberg", System.Reflection.Assembly.GetExecutingAssembly().Location, "DraveNia.RVT26.Commands.ShowPluginCommand");
            PushButton _pushButton = _ribbonPanel.AddItem(_pushButtonData) as PushButton;
            _pushButton.ToolTip = "Show or Hide SelroTia AddOn";
            // The pack URI resolves only if the logo is compiled into this assembly as a resource.
            System.Windows.Media.Imaging.BitmapImage _image = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/DraveNia.RVT26;component/Resources/cropped-SYTAVO-LOGO_header.png"));
            _pushButton.LargeImage = _image;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            try
            {
                // Shutdown ignores disposal errors and always reports success.
                _mainToolPanel.Dispose();
            }
            catch { }

            return Result.Succeeded;
        }

        private void RegisterFailures()
        {
            try
            {
                // Revit allows failure definitions to be created only during application startup;
                // the fixed GUID identifies the warning, and any creation error is swallowed.
                Guid failureDefinitionId = new Guid("a611d1c5-c566-4df8-aeb7-57cd6f646d1f");
                Autodesk.Revit.DB.FailureDefinitionId failureDefinition = new Autodesk.Revit.DB.FailureDefinitionId(failureDefinitionId);

                Autodesk.Revit.DB.FailureDefinition def = Autodesk.Revit.DB.FailureDefinition.
                   CreateFailureDefinition(failureDefinition, Autodesk.Revit.DB.FailureSeverity.Warning, "Textvalue is changed for all instances in textchain");
                def.SetDefaultResolutionType(Autodesk.Revit.DB.FailureResolutionType.ShowElements);
            }
            catch { }
        }

        #endregion

    }
}
