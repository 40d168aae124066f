using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Rhino;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>The scripts that change one diagram from the other, and the constraint commands.</summary>
    public partial class ProjectPlugin
    {
        /// <summary>Parallelises the form to the force edges, then Q and F from the geometry.</summary>
        static void RunFormUpdateFromForce(RhinoDoc doc)
        {
            Diagram form = FormDiagram, force = ForceDiagram;
            for (int i = 0; i < Scene.Settings["iterations"]; i++)
                Parallelise(form, force);
            QFromGeometry(form, force);
            RunCheckAngles(doc);
        }

        /// <summary>Steps the form toward the force edges and the force diagram toward the form edges in turn.</summary>
        static void RunUpdateBoth(RhinoDoc doc)
        {
            Diagram form = FormDiagram, force = ForceDiagram;
            for (int i = 0; i < Scene.Settings["iterations"]; i++)
            {
                Parallelise(form, force);
                Parallelise(force, form);
            }
            QFromGeometry(form, force);
            RunCheckAngles(doc);
        }

        static void RunFormConstraintsVertices(RhinoDoc doc) => ConstrainVertices(FormDiagram, "Vertex keys");

        /// <summary>Gives the vertices whose keys are typed a Line along the typed direction.</summary>
        static void ConstrainVertices(Diagram diagram, string prompt)
        {
            var keys = AskKeys(prompt, diagram.Vertices.Count);
            var line = AskVector("Direction to move along (0,0 holds)");
            foreach (var key in keys)
                diagram.Vertices[key].Line = line;
        }

        static void RunFormConstraintsEdges(RhinoDoc doc)
        {
            var form = FormDiagram;
            foreach (var key in AskKeys("Edge keys", form.Edges.Count))
                form.Edges[key].Target = form.Vector(form.Edges[key]);
        }

        static void RunFormConstraintsCustom(RhinoDoc doc)
        {
            var form = FormDiagram;
            var keys = AskKeys("Edge keys", form.Edges.Count);
            var target = AskVector("Target direction");
            foreach (var key in keys)
                form.Edges[key].Target = target;
        }

        static void RunFormConstraintsDefault(RhinoDoc doc)
        {
            var form = FormDiagram;
            var leaves = form.Edges.Where(e => form.IsLeaf(e.U) || form.IsLeaf(e.V)).ToList();
            foreach (var e in leaves)
                e.Target = form.Vector(e);
            RhinoApp.WriteLine($"{leaves.Count} leaf edges keep their direction.");
        }

        /// <summary>Holds every non-leaf vertex with exactly two non-leaf edges.</summary>
        static void RunFormConstraintsCorners(RhinoDoc doc)
        {
            var form = FormDiagram;
            var corners = form.Vertices.Where((v, key) => !form.IsLeaf(key)
                && form.Edges.Count(e => (e.U == key || e.V == key) && !form.IsLeaf(e.U) && !form.IsLeaf(e.V)) == 2).ToList();
            foreach (var v in corners)
                v.Line = new double[3];
            RhinoApp.WriteLine($"{corners.Count} corners held.");
        }

        static void RunFormConstraintsForce2(RhinoDoc doc)
        {
            Diagram form = FormDiagram, force = ForceDiagram;
            var keys = AskKeys("Edge keys", form.Edges.Count);
            var value = AskNumber("Force", 0);
            foreach (var key in keys)
                force.Edges[key].Length = Math.Abs(value) * Scene.Settings["scale.force"];
        }

        static void RunFormConstraintsRemove(RhinoDoc doc)
        {
            var form = FormDiagram;
            form.Vertices.ForEach(v => v.Line = null);
            form.Edges.ForEach(e => e.Target = null);
            Scene.Force?.Edges.ForEach(e => e.Length = 0);
        }

        /// <summary>Writes the form's Lines and Targets and the force edges' Lengths, by key.</summary>
        static void RunFormConstraintsExportJson(RhinoDoc doc)
        {
            var form = FormDiagram;
            var file = Ask("Constraints file");
            var force = Scene.Force?.Edges ?? new();
            File.WriteAllText(file, JsonSerializer.Serialize(new
            {
                Line = Enumerable.Range(0, form.Vertices.Count).Where(k => form.Vertices[k].Line != null).ToDictionary(k => k, k => form.Vertices[k].Line),
                Target = Enumerable.Range(0, form.Edges.Count).Where(k => form.Edges[k].Target != null).ToDictionary(k => k, k => form.Edges[k].Target),
                Length = Enumerable.Range(0, force.Count).Where(k => force[k].Length > 0).ToDictionary(k => k, k => force[k].Length),
            }));
            RhinoApp.WriteLine($"Saved {file}.");
        }

        static void RunForceConstraintsVertices(RhinoDoc doc) => ConstrainVertices(ForceDiagram, "Force vertex keys");

        /// <summary>The force edges of the independent form edges keep their direction and length.</summary>
        static void RunForceConstraintsApplied(RhinoDoc doc)
        {
            Diagram form = FormDiagram, force = ForceDiagram;
            foreach (var e in force.Edges.Where((e, key) => form.Edges[key].IsInd))
            {
                e.Target = force.Vector(e);
                e.Length = force.LengthOf(e);
            }
        }

        /// <summary>Fixes both ends of every leaf edge's force edge: the load line.</summary>
        static void RunForceLoadsVertices(RhinoDoc doc)
        {
            Diagram form = FormDiagram, force = ForceDiagram;
            var keys = force.Edges.Where((e, key) => form.IsLeaf(form.Edges[key].U) || form.IsLeaf(form.Edges[key].V))
                .SelectMany(e => new[] { e.U, e.V }).Distinct().OrderBy(key => key).ToList();
            keys.ForEach(key => force.Vertices[key].IsFixed = true);
            RhinoApp.WriteLine($"Fixed force vertices: {string.Join(",", keys)}");
        }

        /// <summary>
        /// One Jacobi step: each end of an edge gets an ideal point on the line through its other end
        /// along the edge's Target, else along the other diagram's edge, at the edge's Length if it
        /// has one. A vertex moves to the mean of its ideal points unless fixed or the force anchor;
        /// with a Line it keeps only the part of the move along it.
        /// </summary>
        static void Parallelise(Diagram diagram, Diagram other)
        {
            var sums = diagram.Vertices.Select(_ => new double[3]).ToArray();
            for (int i = 0; i < diagram.Edges.Count; i++)
            {
                var e = diagram.Edges[i];
                var t = e.Target ?? other.Vector(other.Edges[i]);
                var size = Math.Sqrt(t[0] * t[0] + t[1] * t[1]);
                if (size == 0)
                    continue;
                double tx = t[0] / size, ty = t[1] / size;
                foreach (var (a, b) in new[] { (e.U, e.V), (e.V, e.U) })
                {
                    Vertex va = diagram.Vertices[a], vb = diagram.Vertices[b];
                    var along = (va.X - vb.X) * tx + (va.Y - vb.Y) * ty;
                    if (e.Length > 0)
                        along = e.Length * Math.Sign(along);
                    sums[a][0] += vb.X + along * tx;
                    sums[a][1] += vb.Y + along * ty;
                    sums[a][2]++;
                }
            }
            for (int key = 0; key < diagram.Vertices.Count; key++)
            {
                var v = diagram.Vertices[key];
                if (sums[key][2] == 0 || v.IsFixed || diagram == Scene.Force && key == diagram.Anchor)
                    continue;
                double dx = sums[key][0] / sums[key][2] - v.X, dy = sums[key][1] / sums[key][2] - v.Y;
                if (v.Line != null)
                {
                    var squared = v.Line[0] * v.Line[0] + v.Line[1] * v.Line[1];
                    var share = squared == 0 ? 0 : (dx * v.Line[0] + dy * v.Line[1]) / squared;
                    (dx, dy) = (share * v.Line[0], share * v.Line[1]);
                }
                v.X += dx;
                v.Y += dy;
            }
        }

        /// <summary>Q_i = (t_i . d_i) / (scale.force d_i . d_i), t_i the force edge vector; F = Q x length.</summary>
        static void QFromGeometry(Diagram form, Diagram force)
        {
            for (int i = 0; i < form.Edges.Count; i++)
            {
                double[] d = form.Vector(form.Edges[i]), t = force.Vector(force.Edges[i]);
                var e = form.Edges[i];
                e.Q = (t[0] * d[0] + t[1] * d[1]) / (Scene.Settings["scale.force"] * (d[0] * d[0] + d[1] * d[1]));
                e.F = e.Q * form.LengthOf(e);
            }
        }
    }
}
