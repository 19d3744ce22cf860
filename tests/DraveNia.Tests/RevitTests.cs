/*
 * Runs the add-in's anchor placement and OBJ parsing against the Revit API classes used here and
 * checks the resulting documents. Place sets a type code on a fresh view model and runs
 * InsertObjObject as an external event handler on a new or reused UIApplication. The helpers
 * collect elements by class, and Volumes reads the solids of the single DirectShape inside the
 * loaded family's document. CurveCreatorTests feeds small OBJ line lists straight to CurveCreator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraveNia.RVT26.ExternalEvents;
using DraveNia.RVT26.Plugin;
using DraveNia.RVT26.Viewmodels;
using Xunit;

namespace DraveNia.Tests
{
    public class InsertObjObjectTests
    {
        private static Document Place(UIApplication app, string typeCode)
        {
            // The view model instance is dropped at once, and the handler is built separately. The
            // code therefore only reaches InsertObjObject through state shared between instances,
            // which is why tests must not run in parallel.
            new SYTAVO_MainViewViewModel().Typeverbinding = typeCode;
            ((IExternalEventHandler)new InsertObjObject()).Execute(app);
            return app.ActiveUIDocument.Document;
        }

        private static List<T> Of<T>(Document doc) where T : Element => new FilteredElementCollector(doc).OfClass(typeof(T)).Cast<T>().ToList();

        /// <summary>
        /// Millimetres become feet by dividing by 304.8, matching Revit's internal units.
        /// Cylinder(25, 4) gives π × (12.5 / 304.8)² × 4 / 304.8, about 6.93e-5 cubic feet.
        /// </summary>
        private static double Cylinder(double diameterMm, double heightMm) => Math.PI * Math.Pow(diameterMm / 2 / 304.8, 2) * heightMm / 304.8;

        private static List<double> Volumes(Document doc, Family family)
        {
            // The family document must hold exactly one DirectShape, and every geometry object in
            // it must be a Solid, or the cast throws.
            var shape = Assert.Single(Of<DirectShape>(doc.EditFamily(family))).Shape;
            return shape.Cast<Solid>().Select(s => s.Volume).ToList();
        }

        [Fact]
        public void ExecuteBuildsLoadsNamesAndPlacesTheAnchorFamily()
        {
            var doc = Place(new UIApplication(), "5110kk013085");

            var family = Assert.Single(Of<Family>(doc));
            Assert.Equal("5110kk013085", family.Name);
            var symbol = Assert.Single(Of<FamilySymbol>(doc));
            Assert.Equal("5110kk013085", symbol.FamilyName);
            Assert.Same(symbol, Assert.Single(Of<FamilyInstance>(doc)).Symbol);

            var volumes = Volumes(doc, family);
            var expected = new[] { Cylinder(25, 4), Cylinder(10, 74), Cylinder(18, 7) };
            Assert.Equal(3, volumes.Count);
            for (int i = 0; i < 3; i++)
                Assert.Equal(expected[i], volumes[i], 1e-12);
        }

        [Fact]
        public void ExecuteAgainReusesTheFamilyAndDeletesTheDuplicateWarning()
        {
            var app = new UIApplication();
            Place(app, "5110kk013085");
            var doc = Place(app, "5110kk013085");

            Assert.Single(Of<Family>(doc));
            Assert.Equal(2, Of<FamilyInstance>(doc).Count);
            Assert.Empty(doc.GetWarnings());
        }

        [Fact]
        public void ExecuteFallsBackToTheHLCRow()
        {
            var doc = Place(new UIApplication(), "5160HL013070");
            Assert.Equal(Cylinder(17, 4), Volumes(doc, Of<Family>(doc).Single())[0], 1e-12);
        }

        [Fact]
        public void ExecuteWithAnEmptyOrUnknownCode()
        {
            // An empty code falls back to the 5110kk013085 anchor. An unknown code still loads and
            // places a family under that code, only with no geometry in it.
            var doc = Place(new UIApplication(), "");
            Assert.Equal("5110kk013085", Of<Family>(doc).Single().Name);

            doc = Place(new UIApplication(), "5110kk999999");
            var family = Assert.Single(Of<Family>(doc));
            Assert.Equal("5110kk999999", family.Name);
            Assert.Empty(Of<DirectShape>(doc.EditFamily(family)));
            Assert.Single(Of<FamilyInstance>(doc));
        }

        [Fact]
        public void CreateGeometryFromObjLinesTriangulatesFacesWithTheDefaultMaterial()
        {
            var lines = new List<string> { "v 0 0 0", "v 1 0 0", "v 1 1 0", "v 0 1 0", "v 0 0 1", "f 1 2 3 4", "f 1 2 5" };
            var doc = new UIApplication().ActiveUIDocument.Document;
            // With no material named Default in the document the call throws. Once it exists, the
            // quad face and the triangle give three faces, so the quad was split in two.
            Assert.Throws<InvalidOperationException>(() => new InsertObjObject().CreateGeometryFromObjLines(lines, doc));

            Material.Create(doc, "Default");
            var mesh = Assert.IsType<Mesh>(Assert.Single(new InsertObjObject().CreateGeometryFromObjLines(lines, doc)));
            Assert.Equal(3, mesh.NumTriangles);
        }
    }

    public class CurveCreatorTests
    {
        /// <summary>
        /// The fourth vertex line has a leading space and is followed by an empty line. The parser
        /// must accept both, because the square's last curve starts at that vertex.
        /// </summary>
        private static readonly List<string> Square = new List<string> { "v 0 0 0", "v 1 0 0", "v 1 1 0", " v 0 1 0", "", "f 1 2 3 4" };

        private static List<string> With(params string[] faces) => Square.Take(5).Concat(faces).ToList();

        [Fact]
        public void ASquareFaceGivesOneClosedProfile()
        {
            var profile = Assert.Single(CurveCreator.CreateCurveArrArrayFromObjLines(Square));
            Assert.Equal(4, profile.Size);
            var last = profile.Last();
            Assert.Equal((0.0, 1.0), (last.GetEndPoint(0).X, last.GetEndPoint(0).Y));
            Assert.Equal((0.0, 0.0), (last.GetEndPoint(1).X, last.GetEndPoint(1).Y));
        }

        [Fact]
        public void FaceIndicesBeforeSlashesAndOutOfRangeEdges()
        {
            var slashed = Assert.Single(CurveCreator.CreateCurveArrArrayFromObjLines(With("f 1/1/1 2/2/2 3/3/3")));
            Assert.Equal(1.0, slashed.First().GetEndPoint(1).X);
            Assert.Equal(3, slashed.Size);

            // Edges that reach vertex 9, past the four vertices, give no curve, so 1 2 3 4 9 keeps
            // three edges. The second face yields no profile.
            var profiles = CurveCreator.CreateCurveArrArrayFromObjLines(With("f 1 2 3 4 9", "f 1 2 3 9"));
            Assert.Equal(3, Assert.Single(profiles).Size);
        }

        [Fact]
        public void CreateCurveLoopGivesTheFirstFaceOrThrows()
        {
            // Only the first face is turned into a loop, even when a quad follows. A first face
            // touching a missing vertex, followed by a two-vertex face, throws.
            Assert.Equal(3, CurveCreator.CreateCurveLoopFromObjLines(With("f 1 2 3", "f 1 2 3 4")).Count());
            Assert.Throws<InvalidOperationException>(() => CurveCreator.CreateCurveLoopFromObjLines(With("f 1 2 9", "f 1 2")));
        }
    }
}
