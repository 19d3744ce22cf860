/*
 * Turns Wavefront OBJ text into Revit curve profiles. Both methods read "v" lines into vertices
 * and "f" lines into zero-based index arrays. They then walk each face's indices in pairs, closing
 * back to the first vertex, to build straight Line edges. CreateCurveArrArrayFromObjLines returns
 * every face with at least three edges as its own CurveArray, while CreateCurveLoopFromObjLines
 * returns only the first such face as a CurveLoop. Other OBJ line types are ignored.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DraveNia.RVT26.Plugin
{
    internal class CurveCreator
    {



        public static CurveArrArray CreateCurveArrArrayFromObjLines(List<string> objLines)
        {
            var vertices = new List<XYZ>();
            var faces = new List<int[]>();
            var profiles = new CurveArrArray();

            foreach (var rawLine in objLines)
            {
                var line = rawLine.Trim();
                if (string.IsNullOrEmpty(line)) continue;

                // Lines are split on spaces only, so a tab-separated line stays one token and the
                // switch ignores it.
                var tokens = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0) continue;

                switch (tokens[0])
                {
                    case "v":
                        // Inside the switch, continue moves on to the next line. A vertex with an
                        // unparsable coordinate is also dropped, which shifts the index of every
                        // later vertex.
                        if (tokens.Length < 4) continue;
                        if (double.TryParse(tokens[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) &&
                            double.TryParse(tokens[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y) &&
                            double.TryParse(tokens[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var z))
                        {
                            vertices.Add(new XYZ(x, y, z));
                        }
                        break;

                    case "f":
                        // OBJ indices are one-based and may carry texture and normal parts, so
                        // "3/1/2" keeps 3 and becomes index 2. A non-numeric index makes int.Parse
                        // throw.
                        var faceIndices = tokens.Skip(1)
                            .Select(p => int.Parse(p.Split('/')[0]) - 1)
                            .ToArray();
                        if (faceIndices.Length >= 3)
                            faces.Add(faceIndices);
                        break;
                }
            }

            foreach (var face in faces)
            {
                var profile = new CurveArray();
                int count = face.Length;

                for (int i = 0; i < count; i++)
                {
                    int i1 = face[i];
                    // The modulo closes the polygon: for [0,1,2] the edges are 0→1, 1→2 and 2→0.
                    int i2 = face[(i + 1) % count];

                    // Out-of-range pairs are skipped instead of throwing. This includes relative
                    // negative OBJ indices, which become -2 or less.
                    if (i1 >= 0 && i2 >= 0 && i1 < vertices.Count && i2 < vertices.Count)
                    {
                        // CreateBound throws when the two points are closer than Revit's
                        // short-curve tolerance, for example when a face repeats a vertex.
                        Line edge = Line.CreateBound(vertices[i1], vertices[i2]);
                        profile.Append(edge);
                    }
                }

                // A face that lost edges to invalid indices is dropped if fewer than three edges
                // remain.
                if (profile.Size >= 3)
                    profiles.Append(profile);
            }


            return profiles;
        }


        public static CurveLoop CreateCurveLoopFromObjLines(List<string> objLines)
        {
            List<XYZ> vertices = new List<XYZ>();
            List<int[]> faces = new List<int[]>();
            List<CurveLoop> curveLoops = new List<CurveLoop>();

            foreach (var rawLine in objLines)
            {
                var line = rawLine.Trim();
                if (string.IsNullOrEmpty(line)) continue;

                var tokens = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0) continue;

                switch (tokens[0])
                {
                    case "v":
                        if (tokens.Length < 4) continue;
                        if (double.TryParse(tokens[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) &&
                            double.TryParse(tokens[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y) &&
                            double.TryParse(tokens[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var z))
                        {
                            vertices.Add(new XYZ(x, y, z));
                        }
                        break;

                    case "f":
                        var faceIndices = tokens.Skip(1)
                            .Select(p => int.Parse(p.Split('/')[0]) - 1)
                            .ToArray();
                        faces.Add(faceIndices);
                        break;
                }
            }


            foreach (var face in faces)
            {
                // Short faces are filtered here rather than at parse time, with the same result as
                // in the other method.
                if (face.Length < 3) continue;

                CurveLoop loop = new CurveLoop();
                int count = face.Length;

                for (int i = 0; i < count; i++)
                {
                    int i1 = face[i];
                    int i2 = face[(i + 1) % count];

                    if (i1 >= 0 && i2 >= 0 && i1 < vertices.Count && i2 < vertices.Count)
                    {
                        Line edge = Line.CreateBound(vertices[i1], vertices[i2]);
                        // CurveLoop requires each curve to start where the previous one ended, so
                        // a skipped edge leaves a gap and Append throws.
                        loop.Append(edge);
                    }
                }

                if (loop.Count() >= 3)
                {
                    curveLoops.Add(loop);
                }


            }


            // Only the first qualifying face is returned. If there is none, First throws
            // InvalidOperationException.
            return curveLoops.First();
        }



       


    }
}
