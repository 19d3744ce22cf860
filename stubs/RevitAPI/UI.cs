// Plain stand-in for the part of Revit 2026's RevitAPIUI.dll that the add-in calls: the UI
// application with its active document, instance placement, the ribbon, dockable panes and
// external events. Revit itself is a CAD host that can't be had here; this lets the add-in run.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
    }

    public class AddInId
    {
        private readonly Guid _guid;
        public AddInId(Guid guid) { _guid = guid; }
        public Guid GetGUID() => _guid;
    }

    /// <summary>
    /// A running Revit session with one open project document.
    /// </summary>
    public class UIApplication
    {
        public UIApplication()
        {
            Application = new Application();
            ActiveUIDocument = new UIDocument(new Document(Application, "Project1", false));
            ActiveAddInId = new AddInId(Guid.NewGuid());
        }

        public Application Application { get; }
        public UIDocument ActiveUIDocument { get; }
        public AddInId ActiveAddInId { get; }

        public DockablePane GetDockablePane(DockablePaneId id) => new DockablePane(id);
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }
        public Document Document { get; }

        /// <summary>
        /// Places one instance of the symbol, as if the user clicked once and pressed Esc. A
        /// second instance of a symbol posts the DuplicateInstances warning; what the failure
        /// handlers leave of it stands on the document.
        /// </summary>
        public void PromptForFamilyInstancePlacement(FamilySymbol familySymbol)
        {
            bool duplicate = new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance))
                .Cast<FamilyInstance>().Any(i => i.Symbol == familySymbol);
            Document.Add(new FamilyInstance(familySymbol));
            if (duplicate)
            {
                var messages = new List<FailureMessageAccessor> { new FailureMessageAccessor(BuiltInFailures.OverlapFailures.DuplicateInstances) };
                Document.Application.OnFailuresProcessing(new FailuresProcessingEventArgs(new FailuresAccessor(messages)));
                Document.Warnings.AddRange(messages);
            }
        }
    }

    /// <summary>
    /// What Revit hands the add-in at start-up; it keeps the UI application in m_uiapplication.
    /// </summary>
    public class UIControlledApplication
    {
        internal static UIControlledApplication Current;
        private readonly UIApplication m_uiapplication;
        private readonly HashSet<string> _tabs = new HashSet<string>();

        public UIControlledApplication(UIApplication uiApplication)
        {
            m_uiapplication = uiApplication;
            Current = this;
        }

        internal UIApplication UIApplication => m_uiapplication;

        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            provider.SetupDockablePane(new DockablePaneProviderData());
        }

        public void CreateRibbonTab(string tabName)
        {
            if (!_tabs.Add(tabName))
                throw new ArgumentException("A ribbon tab named " + tabName + " already exists.");
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName) => new RibbonPanel();
    }

    #region Ribbon

    public class RibbonItemData { }

    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) { }
    }

    public class RibbonItem
    {
        public string ToolTip { get; set; }
    }

    public class PushButton : RibbonItem
    {
        public System.Windows.Media.ImageSource LargeImage { get; set; }
    }

    public class RibbonPanel
    {
        public string Title { get; set; }
        public RibbonItem AddItem(RibbonItemData itemData) => new PushButton();
    }

    #endregion

    #region Dockable panes

    public class DockablePaneId
    {
        public DockablePaneId(Guid guid) { Guid = guid; }
        internal Guid Guid { get; }
    }

    public static class DockablePanes
    {
        public static class BuiltInDockablePanes
        {
            public static DockablePaneId PropertiesPalette { get; } = new DockablePaneId(Guid.NewGuid());
        }
    }

    public enum DockPosition { Right }

    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; }
        public DockablePaneId TabBehind { get; set; }
        public int MinimumWidth { get; set; }
    }

    public class DockablePaneProviderData
    {
        public System.Windows.FrameworkElement FrameworkElement { get; set; }
        public bool VisibleByDefault { get; set; }
        public DockablePaneState InitialState { get; set; }
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    /// <summary>
    /// Every DockablePane of one id shares that pane's shown state.
    /// </summary>
    public class DockablePane
    {
        private static readonly HashSet<Guid> Shown = new HashSet<Guid>();
        private readonly Guid _id;

        public DockablePane(DockablePaneId id) { _id = id.Guid; }

        public bool IsShown() => Shown.Contains(_id);
        public void Show() => Shown.Add(_id);
        public void Hide() => Shown.Remove(_id);
    }

    #endregion

    /// <summary>
    /// Raise runs the handler with the UIApplication that the UIControlledApplication holds, as
    /// Revit does at its next idle moment.
    /// </summary>
    public class ExternalEvent
    {
        private readonly IExternalEventHandler _handler;
        private ExternalEvent(IExternalEventHandler handler) { _handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public void Raise() => _handler.Execute(UIControlledApplication.Current.UIApplication);
    }

    public static class TaskDialog
    {
        public static void Show(string title, string mainInstruction) => Console.WriteLine(title + ": " + mainInstruction);
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public interface ISelectionFilter { }
}

namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs : EventArgs { }
}
