/*
 * Builds and places a family for the selected article when the external event fires. Execute reads
 * the article from the main view model and reuses a loaded family of that name. If there is none,
 * it creates one from the metric Generic Model template, turning a matching lifting anchor's
 * dimensions into three stacked revolved cylinders in a DirectShape. It then loads the family into
 * the project, renames it and starts interactive placement. A failure handler subscribed during
 * Execute strips duplicate-instance warnings, and a separate OBJ parser turns mesh text into
 * tessellated geometry.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Syneria.Bim.RVT26.Events;
using Syneria.Bim.RVT26.Extensions;
using Syneria.Bim.RVT26;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveNia.RVT26.Viewmodels;
using DalnoVex.sytavoObjects;
using DalnoVex;

namespace DraveNia.RVT26.ExternalEvents
{
    /// <summary>
    /// Handler whose Execute Revit calls once one of its ExternalEvents is raised; its state lives
    /// in static fields, so all instances share it.
    /// </summary>
    internal class InsertObjObject : ExternalEventBase, IExternalEventHandler
    {
        public InsertObjObject() : base()
        {}

        #region Fields
        /// <summary>
        /// Variables that store variables between events
        /// </summary>
        private static string _filename = String.Empty;
        private static ElementId _categoryId = new ElementId(BuiltInCategory.OST_GenericModel);


        #endregion Fields

        string IExternalEventHandler.GetName() => base.GetName();

        #region Properties
        /// <summary>
        /// URL referenced in warning and error messages.
        /// </summary>
        public const string TroubleshootingUrl = "http://truevis.com/troubleshoot-revit-mesh-import";


        #region External Event

        /// <summary>
        /// Set only by Register; Raise dereferences it, so Register must run before Raise.
        /// </summary>
        public static ExternalEvent FamilyPlacerEvent;

        public void Execute(UIApplication uiApp)
        {
            // Removed first, so the handler stays subscribed once however often Execute runs.
            uiApp.Application.FailuresProcessing -= FailureProcessor;
            uiApp.Application.FailuresProcessing += FailureProcessor;

            var uidoc = uiApp.ActiveUIDocument;
            var doc = uidoc.Document;

            // The article number chosen in the view model drives the family name, the type name
            // and the anchor lookup below.
            var objType = SYTAVO_MainViewViewModel.Instance.Typeverbinding;
            if (String.IsNullOrEmpty(objType))
            {
                // An empty selection falls back to a fixed article so that a family is still
                // built.
                objType = "5110kk013085";
            }

            List<string> linesToWrite = DalnoVex.sytavoObjects.sytavoModels.GetFromFileLinesByName(objType);
            string addinGuid = uiApp.ActiveAddInId.GetGUID().ToString();
            string familyName = Path.GetFileNameWithoutExtension(_filename).Replace('_', ' ');
            FilteredElementCollector fecStyle = new FilteredElementCollector(doc).OfClass(typeof(GraphicsStyle));

            IEnumerable<string> styleNames = fecStyle.Cast<GraphicsStyle>().Select(x => x.Name);

            GraphicsStyle thinLines = fecStyle.Cast<GraphicsStyle>().FirstOrDefault(gs => gs.Name.Equals("<Thin Lines>"));
            ElementId graphicsStyleId = thinLines?.Id;

            var result = Result.Failed;

            // Create directshape

            try
            {
                // A family already in the project whose name equals the article is reused, so a
                // repeat insert of the same article places the existing family without rebuilding
                // it.
                var family = new FilteredElementCollector(doc)
                .OfClass(typeof(Family))
                .FirstOrDefault(e => e.Name.Equals(objType)) as Family;

                if (family == null)
                {
                    var appVersion = uiApp.Application.VersionNumber;
                    // The path is built from the running Revit version number, so it resolves only
                    // where that version's English family templates sit in this default folder.
                    string templatePath = "C:\\ProgramData\\Autodesk\\RVT " + appVersion + "\\Family Templates\\English\\Metric Generic Model.rft";
                    Document standardFamilyDoc = uiApp.Application.NewFamilyDocument(templatePath); // Use a template from your system

                    using (Transaction transCreateFamily = new Transaction(standardFamilyDoc))
                    {
                        transCreateFamily.Start("Create DirectShape from OBJ");

                        FamilyType ft = standardFamilyDoc.FamilyManager.NewType(objType);

                        var lookup = new FloorAnchorLookUpTable();

                        // Article numbers are compared uppercased; if nothing matches, a second
                        // try replaces "HL" with "HLC", e.g. "HL-12" becomes "HLC-12".
                        LiftingAnchor anchor = lookup.AnchorList.FirstOrDefault(x => x.ArticleNumber == objType.ToUpper());

                        if (anchor == null)
                        {
                            anchor = lookup.AnchorList.FirstOrDefault(x => x.ArticleNumber == objType.Replace("HL", "HLC").ToUpper());
                        }

                        // When no anchor matches, no geometry is created, but the family is still
                        // committed, loaded and placed.
                        if (anchor != null)
                        {
                            double topThickness;
                            double midThickness;
                            double bottomThickness;

                            // The load level picks the three disc thicknesses in millimetres;
                            // levels are compared by exact equality, so only the listed values
                            // match and any other level takes the final default branch.
                            if (anchor.AnchorLoadLevel == 1.3)
                            {
                                topThickness = 18;
                                midThickness = 4;
                                bottomThickness = 7;
                            }
                            else if (anchor.AnchorLoadLevel == 2.5)
                            {
                                topThickness = 25;
                                midThickness = 6;
                                bottomThickness = 9;
                            }
                            else if (anchor.AnchorLoadLevel == 5.0)
                            {
                                topThickness = 36;
                                midThickness = 9;
                                bottomThickness = 11.5;
                            }
                            else if (anchor.AnchorLoadLevel == 7.5 || anchor.AnchorLoadLevel == 10)
                            {
                                topThickness = 46;
                                midThickness = 14;
                                bottomThickness = 16;
                            }
                            else if (anchor.AnchorLoadLevel == 15)
                            {
                                topThickness = 69;
                                midThickness = 16;
                                bottomThickness = 26;
                            }
                            else if (anchor.AnchorLoadLevel == 20)
                            {
                                topThickness = 69;
                                midThickness = 20;
                                bottomThickness = 26;
                            }
                            else if (anchor.AnchorLoadLevel == 32)
                            {
                                topThickness = 88;
                                midThickness = 28;
                                bottomThickness = 35;
                            }
                            else
                            {
                                topThickness = 18;
                                midThickness = 5;
                                bottomThickness = 8;
                            }

                            // The middle height is the shaft length left after the mid and bottom
                            // thicknesses, e.g. load level 2.5 with ShaftLength 100 gives 100 - 6
                            // - 9 = 85.
                            double featureLength = anchor.ShaftLength - midThickness - bottomThickness;

                            CreateStackedCylinders(
                                standardFamilyDoc,
                                anchor.FootDiameter,
                                anchor.ShaftDiameter,
                                topThickness,
                                midThickness,
                                featureLength,
                                bottomThickness);
                        }

                        result = Result.Succeeded;

                        // Committing before loading ensures the loaded family carries the geometry
                        // created above.
                        transCreateFamily.Commit();

                        // Load into project

                        family = standardFamilyDoc.LoadFamily(doc);

                    }
                    // Closed without saving; the family lives on only in the project it was loaded
                    // into.
                    standardFamilyDoc.Close(false);
                }

                // Takes the first symbol whose family name matches; that name is read before the
                // rename below.
                var fs = new FilteredElementCollector(doc)
                    .OfClass(typeof(FamilySymbol))
                    .Cast<FamilySymbol>()
                    .FirstOrDefault(s => s.FamilyName == family.Name);

                // The rename runs in its own project transaction before placement starts.
                RenameFamily(doc, family, objType);

                // Placement is interactive; when the user ends it, Revit raises
                // OperationCanceledException, which is swallowed below so that no error dialog
                // appears.
                uidoc.PromptForFamilyInstancePlacement(fs);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure, from template loading to placement, is reported in a dialog
                // instead of escaping to Revit.
                TaskDialog.Show("Error", ex.Message);
            }

        }

        /// <summary>
        /// Sets the family's name inside its own transaction. A null family or document does
        /// nothing, and if Revit rejects the name, for example because it is already taken, the
        /// change is rolled back without notice.
        /// </summary>
        public void RenameFamily(Document projectDoc, Family fam, string familyName)
        {
            if (fam != null && projectDoc != null)
            {
                Transaction renameFamilyTransaction = new Transaction(projectDoc, "Rename Family");
                renameFamilyTransaction.Start();
                try
                {
                    fam.Name = familyName;
                    renameFamilyTransaction.Commit();
                }
                catch (Exception)
                {
                    renameFamilyTransaction.RollBack();
                }
            }
        }

        /// <summary>
        /// Builds three coaxial cylinders stacked upward from z = 0 and stores them as one Generic
        /// Model DirectShape in doc, which needs an open transaction. All inputs are millimetres
        /// divided by 304.8 to get Revit's internal feet, e.g. 25 mm becomes about 0.082 ft. Each
        /// cylinder starts where the previous one ends, so the second base sits at the first height
        /// and the third at the sum of the first two.
        /// </summary>
        public void CreateStackedCylinders(Document doc, double d1_mm, double d2_mm, double d3_mm, double h1_mm, double h2_mm, double h3_mm)
        {
            // Convert from mm to feet
            double mmPerFoot = 304.8;

            double topDiameter = d1_mm / mmPerFoot;
            double topHeight = h1_mm / mmPerFoot;

            double midDiameter = d2_mm / mmPerFoot;
            double midHeight = h2_mm / mmPerFoot;

            double botDiameter = d3_mm / mmPerFoot;
            double botHeight = h3_mm / mmPerFoot;

            double z = 0.0;

            List<GeometryObject> geomObjs = new List<GeometryObject>();

            // Top cylinder
            geomObjs.Add(CreateCylinder(topDiameter, topHeight, z));
            z += topHeight;

            // Middle cylinder
            geomObjs.Add(CreateCylinder(midDiameter, midHeight, z));
            z += midHeight;

            // Bottom cylinder
            geomObjs.Add(CreateCylinder(botDiameter, botHeight, z));
            z += botHeight;

            DirectShape ds = DirectShape.CreateElement(doc, new ElementId(BuiltInCategory.OST_GenericModel));

            ds.SetShape(geomObjs);
        }

        /// <summary>
        /// Makes a solid cylinder by revolving a rectangle in the XZ plane a full turn about the
        /// vertical axis through (0, 0, baseZ). The rectangle runs from the axis out to the radius
        /// and from baseZ up to baseZ + height; e.g. a diameter of 0.1 ft gives a radius of 0.05
        /// ft.
        /// </summary>
        private Solid CreateCylinder(double diameter, double height, double baseZ)
        {
            double radius = diameter / 2.0;

            // Create a cylinder by revolving a rectangle
            Frame cylinderFrame = new Frame(new XYZ(0, 0, baseZ), XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

            // Define profile: rectangle to revolve
            XYZ p1 = new XYZ(radius, 0, 0);
            XYZ p2 = new XYZ(radius, 0, height);
            XYZ p3 = new XYZ(0, 0, height);
            XYZ p4 = new XYZ(0, 0, 0);

            // Offset to base Z
            p1 = p1 + new XYZ(0, 0, baseZ);
            p2 = p2 + new XYZ(0, 0, baseZ);
            p3 = p3 + new XYZ(0, 0, baseZ);
            p4 = p4 + new XYZ(0, 0, baseZ);

            // The four edges form a closed, ordered loop; edge p3 to p4 lies on the axis itself,
            // so the revolution yields a filled solid rather than a tube.
            var edges = new CurveLoop();
            edges.Append(Line.CreateBound(p1, p2));
            edges.Append(Line.CreateBound(p2, p3));
            edges.Append(Line.CreateBound(p3, p4));
            edges.Append(Line.CreateBound(p4, p1));

            // Sweeping from 0 to 2π takes the profile all the way round; the invalid ids leave
            // material and graphics style unassigned.
            return GeometryCreationUtilities.CreateRevolvedGeometry(
                cylinderFrame,
                new List<CurveLoop> { edges },
                0,
                2 * Math.PI,
                new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId));
        }

        /// <summary>
        /// Open a mesh file and create a list of revit geometries
        /// </summary>
        public List<GeometryObject> CreateGeometryFromObjLines(
            List<string> objLines, Document doc)
        {
            // Every vertex coordinate is multiplied by this factor; at 1.0 coordinates pass
            // through unchanged.
            double scaleFactor = 1.0;  //Scale factor 1 means a mm to mm

            var filteredElementCollector = new FilteredElementCollector(doc).OfClass(typeof(Material));
            // Faces get the material named "Default"; First throws if the document has none,
            // before any line is parsed.
            var styleId = filteredElementCollector.First(x => x.Name == "Default").Id;

            List<XYZ> vertices = new List<XYZ>();
            List<int[]> faces = new List<int[]>();

            foreach (string line in objLines)
            {
                string trimmed = line.Trim();
                if (string.IsNullOrEmpty(trimmed))
                    continue;

                string[] parts = trimmed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;

                switch (parts[0])
                {
                    case "v":
                        // Vertex lines need x, y and z; short lines and coordinates that do not
                        // parse in invariant culture are skipped.
                        if (parts.Length < 4)
                            continue;

                        if (double.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double x) &&
                            double.TryParse(parts[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double y) &&
                            double.TryParse(parts[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double z))
                        {
                            vertices.Add(new XYZ(x * scaleFactor, y * scaleFactor, z * scaleFactor));
                        }
                        break;

                    case "f":
                        // OBJ uses 1-based indices, strip off any '/' parts
                        int[] faceIndices = parts.Skip(1)
                            .Select(p => int.Parse(p.Split('/')[0]) - 1) // -1 for 0-based index
                            .ToArray();
                        if (faceIndices.Length >= 3)
                            faces.Add(faceIndices);
                        break;
                }
            }

            TessellatedShapeBuilder builder = new TessellatedShapeBuilder();
            // Passing true declares that the faces added below are expected to enclose a solid.
            builder.OpenConnectedFaceSet(true);

            TessellatedShapeBuilderTarget target = TessellatedShapeBuilderTarget.AnyGeometry;

            TessellatedShapeBuilderFallback fallback = TessellatedShapeBuilderFallback.Abort;

            foreach (int[] face in faces)
            {
                if (face.Length < 3) continue;

                // Each polygon is fanned from its first corner into triangles, e.g. quad [0, 1, 2,
                // 3] yields (0, 1, 2) and (0, 2, 3); an index past the vertex list throws here.
                for (int i = 1; i < face.Length - 1; i++)
                {
                    List<XYZ> triangleVerts = new List<XYZ>
                    {
                        vertices[face[0]],
                        vertices[face[i]],
                        vertices[face[i + 1]]
                    };

                    var tessFace = new TessellatedFace(triangleVerts, styleId);
                    // Faces the builder reports as lacking loops or vertices are left out instead
                    // of being added.
                    if (builder.DoesFaceHaveEnoughLoopsAndVertices(tessFace))
                    {
                        builder.AddFace(tessFace);
                    }
                }
            }



            builder.CloseConnectedFaceSet();

            builder.Target = target;
            // Abort tells the builder not to fall back to other geometry when the AnyGeometry
            // target cannot be met.
            builder.Fallback = fallback;

            List<GeometryObject> geomObjs;

            try
            {
                builder.Build();
                var tesResult = builder.GetBuildResult();
                geomObjs = tesResult.GetGeometricalObjects().ToList();
            }
            catch
            {
                // On any build failure the user sees a dialog and the method returns null, so
                // callers must check for null before using the list.
                TaskDialog.Show("Error", "TessellatedShapeBuilder failed. Check mesh quality or try a simpler model.");
                geomObjs = null;
            }

            return geomObjs;
        }

        //Tijdens het opzetten van de pkn-bout door DirectShape moet de foutmelding "Overlappende exemplaren" worden verwijderd
        private void FailureProcessor(object sender, FailuresProcessingEventArgs e)
        {
            // get failure accessor
            var failuresAccessor = e.GetFailuresAccessor();

            // get all failure messages
            var fma = failuresAccessor.GetFailureMessages().ToList();

            // filter by ids
            foreach (var item in fma)
            {
                // Being subscribed on the Application, this runs for every transaction in every
                // open document, not only during placement; only duplicate-instance warnings are
                // deleted, and all other failures pass through untouched.
                if (item.GetFailureDefinitionId() == BuiltInFailures.OverlapFailures.DuplicateInstances)
                {
                    failuresAccessor.DeleteWarning(item);
                }
            }
        }


        #endregion


        /// <summary>
        /// Gives the handler its event name and creates the ExternalEvent that Raise uses; it
        /// always returns true.
        /// </summary>
        public override bool Register()
        {
            base.EventName = "InsertObjObject";

            // Creates a second ExternalEvent on this handler, separate from
            // DraveNiaApp.InsertObjEvent; Raise uses only this one.
            FamilyPlacerEvent = ExternalEvent.Create(this);
            return true;
        }

        /// <summary>
        /// Raise External Event
        /// </summary>

        public static void Raise()
        {
            // Queues Execute to run when Revit next grants API access, not immediately.
            FamilyPlacerEvent.Raise();
        }

        #endregion
    }
}
