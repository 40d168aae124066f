using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Rhino;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// A vertex of either diagram. Line, when set, is the only direction the vertex may move in
    /// (a zero Line holds it).
    /// </summary>
    public class Vertex
    {
        public double X, Y, Z;
        public bool IsFixed;
        public double[] Line;

        public double Get(int axis) => axis == 0 ? X : Y;

        public void Set(int axis, double value)
        {
            if (axis == 0)
                X = value;
            else
                Y = value;
        }

        public Point3d Point() => new Point3d(X, Y, Z);
    }

    /// <summary>
    /// An edge from U to V. Q is the force density, F = Q x length the force (tension positive).
    /// Target is a direction to keep and Length a length to keep (0: none).
    /// </summary>
    public class Edge
    {
        public int U, V;
        public bool IsInd;
        public double Q, F;
        public double[] Target;
        public double Length;
    }

    /// <summary>The form or the force diagram. Keys are list indices; force edge i belongs to form edge i.</summary>
    public class Diagram
    {
        public List<Vertex> Vertices = new List<Vertex>();
        public List<Edge> Edges = new List<Edge>();
        public int Anchor;

        public int Degree(int vertex) => Edges.Count(e => e.U == vertex || e.V == vertex);

        /// <summary>The free end of a load or reaction edge.</summary>
        public bool IsLeaf(int vertex) => Degree(vertex) == 1;

        public IEnumerable<int> FreeVertices() =>
            Enumerable.Range(0, Vertices.Count).Where(v => !Vertices[v].IsFixed && !IsLeaf(v));

        public double[] Vector(Edge e) => new[] { Vertices[e.V].X - Vertices[e.U].X, Vertices[e.V].Y - Vertices[e.U].Y };

        public double LengthOf(Edge e)
        {
            var d = Vector(e);
            return Math.Sqrt(d[0] * d[0] + d[1] * d[1]);
        }
    }

    /// <summary>
    /// What the commands work on: settings and both diagrams (each may be null), which are what a
    /// snapshot or a session file holds, with the undo and redo stacks of snapshots.
    /// </summary>
    public class Scene
    {
        internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        public Dictionary<string, double> Settings = Defaults();
        public Diagram Form, Force;

        [JsonIgnore]
        public readonly Stack<string> Undo = new Stack<string>(), Redo = new Stack<string>();

        readonly List<Guid> drawn = new List<Guid>();

        public static Dictionary<string, double> Defaults() => new Dictionary<string, double>
        {
            ["scale.force"] = 1,
            ["tol.vertices"] = 0.001,
            ["tol.angles"] = 1,
            ["tol.forces"] = 0.001,
            ["iterations"] = 100,
        };

        public string Snapshot() => JsonSerializer.Serialize(this, Json);

        public void Restore(string json)
        {
            var scene = JsonSerializer.Deserialize<Scene>(json, Json);
            Settings = scene.Settings;
            Form = scene.Form;
            Force = scene.Force;
        }

        /// <summary>
        /// Replaces what was drawn before: a line per edge and a dot with its key per vertex, and on
        /// the form a dot at each edge's midpoint with its key and force. Returns the object count.
        /// </summary>
        public int Draw(RhinoDoc doc)
        {
            foreach (var id in drawn)
                doc.Objects.Delete(id, true);
            drawn.Clear();
            foreach (var diagram in new[] { Form, Force }.Where(d => d != null))
            {
                for (int i = 0; i < diagram.Edges.Count; i++)
                {
                    Vertex u = diagram.Vertices[diagram.Edges[i].U], v = diagram.Vertices[diagram.Edges[i].V];
                    drawn.Add(doc.Objects.AddLine(u.Point(), v.Point()));
                    if (diagram == Form)
                    {
                        var middle = new Point3d((u.X + v.X) / 2, (u.Y + v.Y) / 2, (u.Z + v.Z) / 2);
                        drawn.Add(doc.Objects.AddTextDot($"e{i} {ProjectPlugin.N(diagram.Edges[i].F)}", middle));
                    }
                }
                for (int i = 0; i < diagram.Vertices.Count; i++)
                    drawn.Add(doc.Objects.AddTextDot(i.ToString(CultureInfo.InvariantCulture), diagram.Vertices[i].Point()));
            }
            doc.Views.Redraw();
            return drawn.Count;
        }
    }
}
