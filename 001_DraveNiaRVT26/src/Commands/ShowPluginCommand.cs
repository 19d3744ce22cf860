/*
 * Toggles the add-in's dockable pane when its ribbon button is pressed. It rebuilds the pane id
 * from the shared GUID, hides the pane if it is shown, and otherwise shows it and starts the
 * panel's update check. Any exception ends the command with Result.Failed instead of propagating
 * to Revit.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI.Events;
using Syneria.Bim.RVT26.Extensions;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Animation;
using Color = System.Windows.Media.Color;
using System.Windows.Interop;
using DraveNia.RVT26.Plugin;

namespace DraveNia.RVT26.Commands
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class ShowPluginCommand : IExternalCommand
    {
        public ShowPluginCommand()
        {
        }

        public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
        {
            try
            {
                // Sets WPF rendering to software for the whole process before the pane's WPF
                // content is shown.
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                Document doc = externalCommandData.Application.ActiveUIDocument.Document;

                DockablePaneId dockablePaneId = new DockablePaneId(Guid.Parse(BaseData.DOCKABLE_PANE_ID));
                DockablePane dockablePane = externalCommandData.Application.GetDockablePane(dockablePaneId);
                // The id must equal the one registered at startup, or no pane is found for it.
                DockablePane toggledPane = new DockablePane(dockablePaneId);

                using (Transaction _transaction = new Transaction(doc))
                {

                    _transaction.Start("showPane");

                    if (toggledPane.IsShown())
                        toggledPane.Hide();
                    else
                    {
                        toggledPane.Show();
                        // The update check is triggered only when the pane is shown, never on
                        // hide, and its result is not awaited here.
                        MainToolPanel.Instance.CheckUpdatesAsync();
                    }

                    _transaction.Commit();
                }

            }
            catch
            {
                return Result.Failed;
            }

            return Result.Succeeded;
        }

    }
}
