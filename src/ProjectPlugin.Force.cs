/*
 * Builds and edits the force diagram from the form diagram. RunForceFromForm gets the force
 * topology from Dual, where each form edge becomes a force edge joining the faces on its two
 * sides. ForceGeometry then places the force vertices, and the diagram is shifted beside the form
 * and stored in Scene.Force. Force edge i always answers to form edge i, so both edge lists must
 * keep the same order. The commands share Scene.Settings, mainly scale.force and the tolerances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using Rhino;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>The scripts of the force diagram commands.</summary>
    public partial class ProjectPlugin
    {
        /// <summary>The force diagram as the form's dual, its geometry from Q, placed right of the form.</summary>
        static void RunForceFromForm(RhinoDoc doc)
        {
            var form = FormDiagram;
            // With every Q at zero, each force edge target would be a zero vector, so the diagram
            // would carry no force.
            if (form.Edges.All(e => e.Q == 0))
                throw Fail("All forces are 0: run IGS_form_update_from_qind first.");
            var faces = Dual(form, out var count);
            // U is the face of half-edge (U, V) and V the face of (V, U), so force edge i stays
            // aligned with form edge i.
            var force = new Diagram
            {
                Vertices = Enumerable.Range(0, count).Select(_ => new Vertex()).ToList(),
                Edges = form.Edges.Select(e => new Edge { U = faces[(e.U, e.V)], V = faces[(e.V, e.U)] }).ToList(),
            };
            ForceGeometry(form, force);
            double formLeft = form.Vertices.Min(v => v.X), formRight = form.Vertices.Max(v => v.X);
            // Puts the force's leftmost vertex half the form's width right of the form, and lines
            // up the bottoms. For a form spanning x 0 to 10, the force starts at x 15.
            Move(force, Enumerable.Range(0, count), new[]
            {
                formRight + (formRight - formLeft) / 2 - force.Vertices.Min(v => v.X),
                form.Vertices.Min(v => v.Y) - force.Vertices.Min(v => v.Y),
                0,
            });
            Scene.Force = force;
            RhinoApp.WriteLine($"Force diagram: {force.Vertices.Count} vertices, {force.Edges.Count} edges.");
        }

        static void RunForceUpdate(RhinoDoc doc)
        {
            var form = FormDiagram;
            RhinoApp.WriteLine($"Largest residual: {N(ForceGeometry(form, ForceDiagram))}");
        }

        static void RunForceMove(RhinoDoc doc) =>
            Move(ForceDiagram, Enumerable.Range(0, Scene.Force.Vertices.Count), AskVector("Move vector"));

        static void RunForceMoveNodes(RhinoDoc doc) =>
            Move(ForceDiagram, AskKeys("Force vertex keys", Scene.Force.Vertices.Count), AskVector("Move vector"));

        /// <summary>scale.force times the factor, and the force diagram scaled by it about the anchor.</summary>
        static void RunForceScale(RhinoDoc doc)
        {
            var force = ForceDiagram;
            var factor = AskNumber("Scale factor", 1);
            if (factor <= 0)
                throw Fail("The scale factor must be greater than 0.");
            // Each target is scale.force × Q × d, so scaling the setting by the same factor keeps
            // a later ForceGeometry consistent with the scaled geometry.
            Scene.Settings["scale.force"] *= factor;
            // The anchor stays put. With factor 2 and the anchor at (1,1), a vertex at (3,1) moves
            // to (5,1).
            double x = force.Vertices[force.Anchor].X, y = force.Vertices[force.Anchor].Y;
            foreach (var v in force.Vertices)
            {
                v.X = x + (v.X - x) * factor;
                v.Y = y + (v.Y - y) * factor;
            }
        }

        static void RunForceSelectAnchor(RhinoDoc doc)
        {
            var force = ForceDiagram;
            // Only the first typed key is used.
            force.Anchor = AskKeys("Anchor key", force.Vertices.Count)[0];
        }

        static void RunForceSelectFixed(RhinoDoc doc) => SelectFixed(ForceDiagram, "Fixed force vertex keys");

        /// <summary>
        /// Prints the largest angle between a form edge and its force edge, and the edges above
        /// tol.angles. Edges shorter than tol.vertices count as zero-length and are skipped.
        /// </summary>
        static void RunCheckAngles(RhinoDoc doc)
        {
            var form = FormDiagram;
            var angles = new Dictionary<int, double>();
            var force = ForceDiagram;
            for (int i = 0; i < force.Edges.Count; i++)
            {
                double[] a = form.Vector(form.Edges[i]), b = force.Vector(force.Edges[i]);
                double formLength = form.LengthOf(form.Edges[i]), forceLength = force.LengthOf(force.Edges[i]);
                // Short edges are skipped so the cosine never divides by a near-zero length. Abs
                // folds opposite directions into parallel (0 to 90 degrees), and Min(1) stops
                // rounding above 1 from making Acos return NaN.
                if (Math.Min(formLength, forceLength) > Scene.Settings["tol.vertices"])
                    angles[i] = Math.Acos(Math.Min(1, Math.Abs(a[0] * b[0] + a[1] * b[1]) / (formLength * forceLength))) * 180 / Math.PI;
            }
            // DefaultIfEmpty reports 0 when no edge passed the length test.
            RhinoApp.WriteLine($"Largest angle: {N(angles.Values.DefaultIfEmpty().Max())} degrees");
            var over = angles.Where(a => a.Value > Scene.Settings["tol.angles"]).Select(a => a.Key).ToList();
            if (over.Count > 0)
                RhinoApp.WriteLine($"Edges above tol.angles: {string.Join(",", over)}");
        }

        /// <summary>
        /// The force vertex of each half-edge (u, v): the faces of the form, traced with each face on
        /// the left and cut after every half-edge that ends at a leaf.
        /// </summary>
        static Dictionary<(int, int), int> Dual(Diagram form, out int count)
        {
            // around[v] lists v's neighbours sorted counterclockwise by angle.
            var around = Enumerable.Range(0, form.Vertices.Count).Select(v => form.Edges
                .Where(e => e.U == v || e.V == v).Select(e => e.U == v ? e.V : e.U)
                .OrderBy(w => Math.Atan2(form.Vertices[w].Y - form.Vertices[v].Y, form.Vertices[w].X - form.Vertices[v].X)).ToList()).ToList();
            (int, int) Next((int U, int V) h)
            {
                var order = around[h.V];
                // Steps to the neighbour just before u in v's order. Adding order.Count keeps the
                // index non-negative when u is first. At a leaf, the only neighbour is u, so the
                // walk turns back along the edge.
                return (h.V, order[(order.IndexOf(h.U) + order.Count - 1) % order.Count]);
            }
            var faces = new Dictionary<(int, int), int>();
            count = 0;
            // Both half-edges of every edge are visited, and ones already assigned are skipped, so
            // each cycle is traced once.
            foreach (var start in form.Edges.SelectMany(e => new[] { (e.U, e.V), (e.V, e.U) }))
            {
                if (faces.ContainsKey(start))
                    continue;
                var cycle = new List<(int U, int V)> { start };
                for (var h = Next(start); h != start; h = Next(h))
                    cycle.Add(h);
                // Rotating the cycle to start after its last leaf-ending half-edge makes the id
                // advance after each leaf. With leaf ends at positions 1 and 3 of a four-half-edge
                // cycle, halves 0 and 1 get id c and halves 2 and 3 get c+1.
                var cut = cycle.FindLastIndex(h => form.IsLeaf(h.V));
                foreach (var h in cycle.Skip(cut + 1).Concat(cycle.Take(cut + 1)))
                {
                    faces[h] = count;
                    if (form.IsLeaf(h.V))
                        count++;
                }
                // A cycle that reaches no leaf is a single closed face, so it gets one id.
                if (cut < 0)
                    count++;
            }
            return faces;
        }

        /// <summary>
        /// Least squares of p[V_i] - p[U_i] = scale.force Q_i (x_v - x_u) over all edges, x and y
        /// apart, with the anchor and fixed force vertices held. Returns the largest residual.
        /// </summary>
        static double ForceGeometry(Diagram form, Diagram force)
        {
            // Held vertices have known positions. Their columns go into h and are moved to the
            // right-hand side.
            var held = Enumerable.Range(0, force.Vertices.Count).Where(v => v == force.Anchor || force.Vertices[v].IsFixed).ToList();
            var loose = Enumerable.Range(0, force.Vertices.Count).Except(held).ToList();
            // MathNet has no empty matrix; an all-zero column changes no solution.
            Matrix<double> a = Matrix<double>.Build.Dense(force.Edges.Count, Math.Max(1, loose.Count)),
                h = Matrix<double>.Build.Dense(force.Edges.Count, held.Count);
            for (int i = 0; i < force.Edges.Count; i++)
            {
                // +1 at the V end and -1 at the U end give the row p[V] - p[U].
                foreach (var (v, sign) in new[] { (force.Edges[i].V, 1.0), (force.Edges[i].U, -1.0) })
                {
                    if (held.Contains(v))
                        h[i, held.IndexOf(v)] += sign;
                    else
                        a[i, loose.IndexOf(v)] += sign;
                }
            }
            var inverse = PseudoInverse(a);
            var residual = 0.0;
            for (int axis = 0; axis < 2; axis++)
            {
                // Target edge vectors minus what the held vertices already supply.
                var b = Vector<double>.Build.Dense(force.Edges.Count, i =>
                    Scene.Settings["scale.force"] * form.Edges[i].Q * form.Vector(form.Edges[i])[axis])
                    - h * Vector<double>.Build.DenseOfEnumerable(held.Select(v => force.Vertices[v].Get(axis)));
                var p = inverse * b;
                // When no vertex is loose, the single dummy column is never written back.
                for (int c = 0; c < loose.Count; c++)
                    force.Vertices[loose[c]].Set(axis, p[c]);
                // The residual is the largest absolute row error over both axes.
                residual = Math.Max(residual, (a * p - b).AbsoluteMaximum());
            }
            return residual;
        }
    }
}
