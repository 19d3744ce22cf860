// Plain stand-in for the part of Revit 2026's RevitAPI.dll that the add-in calls: a document that
// holds its elements, families loaded from family documents, direct shapes, revolved solids and
// tessellated meshes. Revit itself is a CAD host that can't be had here; this lets the add-in run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        private int _familyDocuments;

        public string VersionNumber => "2026";

        public event EventHandler<FailuresProcessingEventArgs> FailuresProcessing;

        /// <summary>
        /// A new family document, titled Family1, Family2 and so on; the template is not read.
        /// </summary>
        public Autodesk.Revit.DB.Document NewFamilyDocument(string templateFileName)
        {
            _familyDocuments++;
            return new Autodesk.Revit.DB.Document(this, "Family" + _familyDocuments, true);
        }

        internal void OnFailuresProcessing(FailuresProcessingEventArgs e) => FailuresProcessing?.Invoke(this, e);
    }
}

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { OST_GenericModel }

    public class ElementId
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);
        private readonly long _value;
        public ElementId(long id) { _value = id; }
        public ElementId(BuiltInCategory category) { _value = (long)category; }
    }

    public class ElementSet { }

    public class Element
    {
        public ElementId Id { get; internal set; }
        public virtual string Name { get; set; }
    }

    public class Document
    {
        private readonly List<Element> _elements = new List<Element>();
        internal readonly List<FailureMessageAccessor> Warnings = new List<FailureMessageAccessor>();

        public Document(Application application, string title, bool isFamilyDocument)
        {
            Application = application;
            Title = title;
            if (isFamilyDocument)
                FamilyManager = new FamilyManager();
        }

        public Application Application { get; }
        public string Title { get; }
        public FamilyManager FamilyManager { get; }

        internal IEnumerable<Element> Elements => _elements;

        internal T Add<T>(T element) where T : Element
        {
            element.Id = new ElementId(_elements.Count + 1);
            _elements.Add(element);
            return element;
        }

        /// <summary>
        /// Adds to the project a family named after this family document, with one symbol for each
        /// of its family types.
        /// </summary>
        public Family LoadFamily(Document targetDocument)
        {
            var family = targetDocument.Add(new Family(this) { Name = Title });
            foreach (var type in FamilyManager.Types)
                targetDocument.Add(new FamilySymbol(family) { Name = type.Name });
            return family;
        }

        public Document EditFamily(Family family) => family.FamilyDocument;

        public bool Close(bool saveModified) => true;

        /// <summary>The warnings that stand on the document.</summary>
        public IList<FailureMessageAccessor> GetWarnings() => Warnings.ToList();
    }

    /// <summary>
    /// Start, Commit and RollBack do nothing in this stub, so changes take effect at once and a
    /// rollback keeps them. Revit throws when a document is changed outside an open transaction,
    /// and undoes the changes on RollBack.
    /// </summary>
    public class Transaction : IDisposable
    {
        public Transaction(Document document) { }
        public Transaction(Document document, string name) { }
        public void Start() { }
        public void Start(string name) { }
        public void Commit() { }
        public void RollBack() { }
        public void Dispose() { }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        /// <summary>
        /// This stub lets a collector be enumerated with no filter applied, giving every element.
        /// Revit throws when a collector is iterated before any filter is set.
        /// </summary>
        public FilteredElementCollector(Document document) { _elements = document.Elements; }

        public FilteredElementCollector OfClass(Type type)
        {
            _elements = _elements.Where(type.IsInstanceOfType).ToList();
            return this;
        }

        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GraphicsStyle : Element { }

    public class Material : Element
    {
        /// <summary>
        /// Every call here adds a new material, even under a name already used. Revit's
        /// Material.Create throws when the name is already taken.
        /// </summary>
        public static ElementId Create(Document document, string name) => document.Add(new Material { Name = name }).Id;
    }

    public class FamilyType
    {
        internal FamilyType(string name) { Name = name; }
        public string Name { get; }
    }

    public class FamilyManager
    {
        internal readonly List<FamilyType> Types = new List<FamilyType>();

        public FamilyType NewType(string typeName)
        {
            var type = new FamilyType(typeName);
            Types.Add(type);
            return type;
        }
    }

    public class Family : Element
    {
        internal Family(Document familyDocument) { FamilyDocument = familyDocument; }
        internal Document FamilyDocument { get; }
    }

    public class ElementType : Element { }

    public class FamilySymbol : ElementType
    {
        internal FamilySymbol(Family family) { Family = family; }
        public Family Family { get; }
        public string FamilyName => Family.Name;
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(FamilySymbol symbol) { Symbol = symbol; }
        public FamilySymbol Symbol { get; }
    }

    public class DirectShape : Element
    {
        /// <summary>
        /// The categoryId is not read here, so the shape has no category. Revit sets the element's
        /// category from it and rejects a category that direct shapes cannot use.
        /// </summary>
        public static DirectShape CreateElement(Document document, ElementId categoryId) => document.Add(new DirectShape());

        /// <summary>The geometry last given to SetShape.</summary>
        public IList<GeometryObject> Shape { get; private set; } = new List<GeometryObject>();

        public void SetShape(IList<GeometryObject> shape) { Shape = shape.ToList(); }
    }

    #region Geometry

    public class XYZ
    {
        public static XYZ BasisX { get; } = new XYZ(1, 0, 0);
        public static XYZ BasisY { get; } = new XYZ(0, 1, 0);
        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    }

    public class GeometryObject { }

    public class Curve : GeometryObject
    {
        private readonly XYZ[] _ends;
        internal Curve(XYZ start, XYZ end) { _ends = new[] { start, end }; }
        public XYZ GetEndPoint(int index) => _ends[index];
    }

    public class Line : Curve
    {
        private Line(XYZ start, XYZ end) : base(start, end) { }
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) => new Line(endpoint1, endpoint2);
    }

    public class CurveArray : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new List<Curve>();
        public int Size => _curves.Count;
        public void Append(Curve curve) => _curves.Add(curve);
        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CurveArrArray : IEnumerable<CurveArray>
    {
        private readonly List<CurveArray> _arrays = new List<CurveArray>();
        public int Size => _arrays.Count;
        public void Append(CurveArray curveArray) => _arrays.Add(curveArray);
        public IEnumerator<CurveArray> GetEnumerator() => _arrays.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new List<Curve>();
        public void Append(Curve curve) => _curves.Add(curve);
        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Frame
    {
        public Frame(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ)
        {
            Origin = origin;
            BasisZ = basisZ;
        }

        public XYZ Origin { get; }
        public XYZ BasisZ { get; }
    }

    public class SolidOptions
    {
        public SolidOptions(ElementId materialId, ElementId graphicsStyleId) { }
    }

    public class Solid : GeometryObject
    {
        internal Solid(double volume) { Volume = volume; }
        public double Volume { get; }
    }

    public class Mesh : GeometryObject
    {
        internal Mesh(int numTriangles) { NumTriangles = numTriangles; }
        public int NumTriangles { get; }
    }

    public static class GeometryCreationUtilities
    {
        /// <summary>
        /// The profile loops revolved about the frame's Z axis from startAngle to endAngle. The
        /// volume comes from Pappus: the swept angle times the profile's first moment about the
        /// axis, summed over each loop's polygon of curve start points.
        /// </summary>
        public static Solid CreateRevolvedGeometry(Frame coordinateFrame, IList<CurveLoop> profileLoops, double startAngle, double endAngle, SolidOptions solidOptions)
        {
            // Only a volume is computed. solidOptions are ignored and the loops are not checked
            // for being closed or crossing the axis, whereas Revit builds a real solid and throws
            // for a profile it cannot revolve.
            XYZ o = coordinateFrame.Origin, axis = coordinateFrame.BasisZ;
            double moment = 0;
            foreach (var loop in profileLoops)
            {
                var points = loop.Select(c => c.GetEndPoint(0)).Select(p =>
                {
                    double dx = p.X - o.X, dy = p.Y - o.Y, dz = p.Z - o.Z;
                    double z = dx * axis.X + dy * axis.Y + dz * axis.Z;
                    double rx = dx - z * axis.X, ry = dy - z * axis.Y, rz = dz - z * axis.Z;
                    return (r: Math.Sqrt(rx * rx + ry * ry + rz * rz), z);
                }).ToList();
                for (int i = 0; i < points.Count; i++)
                {
                    var a = points[i];
                    var b = points[(i + 1) % points.Count];
                    moment += (a.r + b.r) * (a.r * b.z - b.r * a.z) / 6;
                }
            }
            return new Solid(Math.Abs((endAngle - startAngle) * moment));
        }
    }

    public enum TessellatedShapeBuilderTarget { AnyGeometry }

    public enum TessellatedShapeBuilderFallback { Abort }

    public class TessellatedFace
    {
        public TessellatedFace(IList<XYZ> vertices, ElementId materialId) { Vertices = vertices.ToList(); }
        internal List<XYZ> Vertices { get; }
    }

    public class TessellatedShapeBuilderResult
    {
        private readonly List<GeometryObject> _objects;
        internal TessellatedShapeBuilderResult(List<GeometryObject> objects) { _objects = objects; }
        public IList<GeometryObject> GetGeometricalObjects() => _objects;
    }

    /// <summary>
    /// Collects the faces that it is given; its result is one mesh holding them.
    /// </summary>
    public class TessellatedShapeBuilder
    {
        private readonly List<TessellatedFace> _faces = new List<TessellatedFace>();
        private TessellatedShapeBuilderResult _result;

        public TessellatedShapeBuilderTarget Target { get; set; }
        public TessellatedShapeBuilderFallback Fallback { get; set; }

        public void OpenConnectedFaceSet(bool isSolid) { }
        public void CloseConnectedFaceSet() { }
        public bool DoesFaceHaveEnoughLoopsAndVertices(TessellatedFace face) => face.Vertices.Count >= 3;
        public void AddFace(TessellatedFace face) => _faces.Add(face);
        /// <summary>
        /// The result here is always one Mesh whose NumTriangles is the count of faces added,
        /// whatever their vertex counts. Revit's mesh counts real triangles, and depending on
        /// Target and Fallback Revit can give solids instead.
        /// </summary>
        public void Build() { _result = new TessellatedShapeBuilderResult(new List<GeometryObject> { new Mesh(_faces.Count) }); }
        public TessellatedShapeBuilderResult GetBuildResult() => _result;
    }

    #endregion

    #region Failures

    public enum FailureSeverity { Warning }

    public enum FailureResolutionType { ShowElements }

    public class FailureDefinitionId
    {
        public FailureDefinitionId(Guid guid) { }
    }

    public class FailureDefinition
    {
        private FailureDefinition() { }
        public static FailureDefinition CreateFailureDefinition(FailureDefinitionId id, FailureSeverity severity, string messageString) => new FailureDefinition();
        public void SetDefaultResolutionType(FailureResolutionType type) { }
    }

    public static class BuiltInFailures
    {
        public static class OverlapFailures
        {
            public static FailureDefinitionId DuplicateInstances { get; } = new FailureDefinitionId(Guid.NewGuid());
        }
    }

    public class FailureMessageAccessor
    {
        private readonly FailureDefinitionId _id;
        internal FailureMessageAccessor(FailureDefinitionId id) { _id = id; }
        public FailureDefinitionId GetFailureDefinitionId() => _id;
    }

    public class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> _messages;
        internal FailuresAccessor(List<FailureMessageAccessor> messages) { _messages = messages; }
        public IList<FailureMessageAccessor> GetFailureMessages() => _messages.ToList();
        public void DeleteWarning(FailureMessageAccessor message) => _messages.Remove(message);
    }

    #endregion
}

namespace Autodesk.Revit.DB.Events
{
    public class FailuresProcessingEventArgs : EventArgs
    {
        private readonly Autodesk.Revit.DB.FailuresAccessor _accessor;
        internal FailuresProcessingEventArgs(Autodesk.Revit.DB.FailuresAccessor accessor) { _accessor = accessor; }
        public Autodesk.Revit.DB.FailuresAccessor GetFailuresAccessor() => _accessor;
    }
}

namespace Autodesk.Revit.Exceptions
{
    /// <summary>Thrown when the user cancels an interactive step, such as placement.</summary>
    public class OperationCanceledException : Exception { }
}

namespace Autodesk.Revit.DB.Visual
{
    public class Asset { }
}
