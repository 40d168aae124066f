/*
 * Commands that edit and analyse the form diagram. They read and set fields, choose fixed vertices
 * and independent edges, add load edges, move vertices and solve force densities. Each reaches the
 * diagram through FormDiagram, which ends the command when there is none, and edits it in place;
 * RunCode snapshots the scene first, so a command that stops midway leaves it unchanged.
 * Equilibrium builds the planar matrix that links edge force densities to the balance of free
 * vertices. The degree-of-freedom check takes its rank, the update solves dependent densities from
 * independent ones through PseudoInverse, and Residuals multiplies it by every edge's Q.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using MathNet.Numerics.LinearAlgebra;
using Rhino;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>The scripts of the form diagram and equilibrium commands.</summary>
    public partial class ProjectPlugin
    {
        /// <summary>Prints a vertex's or an edge's fields, then sets one number or true/false field.</summary>
        static void RunFormAttributes(RhinoDoc doc)
        {
            var form = FormDiagram;
            var kind = Ask("vertex or edge");
            // Only the first typed key is used; any kind other than vertex or edge ends the
            // command with a message.
            object element = kind == "vertex" ? form.Vertices[AskKeys("Vertex key", form.Vertices.Count)[0]]
                : kind == "edge" ? form.Edges[AskKeys("Edge key", form.Edges.Count)[0]]
                : throw Fail($"Type vertex or edge, not {kind}.");
            // Scene.Json includes public fields, so this prints every field of the element, such
            // as X, Y, Z, IsFixed and Line for a vertex.
            RhinoApp.WriteLine(JsonSerializer.Serialize(element, element.GetType(), Scene.Json));
            var name = Ask("Attribute to set");
            // The lookup ignores case, so typing isfixed finds IsFixed, and field.Name then
            // prompts with the field's real spelling.
            var field = element.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            // Only double and bool fields can be set, so arrays such as Line or Target and the int
            // keys U and V are refused.
            if (field == null || field.FieldType != typeof(double) && field.FieldType != typeof(bool))
                throw Fail($"There is no number or true/false attribute {name}.");
            var value = Ask(field.Name);
            // A number answer is parsed as a comma-separated list and only its first value is
            // kept, so 2.5,7 sets 2.5.
            field.SetValue(element, field.FieldType == typeof(bool) ? bool.Parse(value) : Numbers(value)[0]);
        }

        static void RunFormSelectFixed(RhinoDoc doc) => SelectFixed(FormDiagram, "Fixed vertex keys");

        /// <summary>Fixes the vertices whose keys are typed and frees all others.</summary>
        static void SelectFixed(Diagram diagram, string prompt)
        {
            // Every vertex not typed is freed, so an answer replaces the whole fixed set; a key
            // typed twice counts once.
            var keys = AskKeys(prompt, diagram.Vertices.Count);
            for (int i = 0; i < diagram.Vertices.Count; i++)
                diagram.Vertices[i].IsFixed = keys.Contains(i);
        }

        static void RunFormSelectInd(RhinoDoc doc)
        {
            var form = FormDiagram;
            // As with SelectFixed, edges not typed stop being independent.
            var keys = AskKeys("Independent edge keys", form.Edges.Count);
            for (int i = 0; i < form.Edges.Count; i++)
                form.Edges[i].IsInd = keys.Contains(i);
        }

        /// <summary>Prints k (independent edges needed) and m (mechanisms) from the equilibrium matrix's rank.</summary>
        static void RunFormCheckDof(RhinoDoc doc)
        {
            var form = FormDiagram;
            // The matrix spans all edges, so its rank counts the independent balance conditions.
            var rank = Equilibrium(form, Enumerable.Range(0, form.Edges.Count).ToList()).Rank();
            // k counts the force densities that can be chosen freely and m the free motions; 5
            // edges, 2 free vertices and rank 4 give k = 1, m = 0. With no free vertices the
            // padded matrix is all zero, so rank 0 makes k the edge count.
            int k = form.Edges.Count - rank, m = 2 * form.FreeVertices().Count() - rank, ind = form.Edges.Count(e => e.IsInd);
            RhinoApp.WriteLine($"k = {k}, m = {m}");
            RhinoApp.WriteLine(ind == k ? $"The {ind} independent edges number k." : $"There are {ind} independent edges; k = {k} are needed.");
        }

        static void RunFormAssignForces(RhinoDoc doc)
        {
            var form = FormDiagram;
            // Only independent edges take a typed force; RunFormUpdateFromQind solves the others.
            if (!form.Edges.Any(e => e.IsInd))
                throw Fail("There is no independent edge: run IGS_form_select_ind first.");
            foreach (var e in form.Edges.Where(e => e.IsInd))
            {
                e.F = AskNumber($"Force in edge {form.Edges.IndexOf(e)}", e.F);
                // The current F was offered as the default; Q is F divided by the edge's length in
                // the x-y plane.
                e.Q = e.F / form.LengthOf(e);
            }
        }

        /// <summary>At each vertex, a leaf vertex at vertex + load and an independent edge pulling toward it.</summary>
        static void RunFormLoads(RhinoDoc doc)
        {
            var form = FormDiagram;
            var keys = AskKeys("Loaded vertex keys", form.Vertices.Count);
            var load = AskVector("Load vector");
            // A key typed twice gets two load edges.
            foreach (var key in keys)
            {
                var v = form.Vertices[key];
                form.Vertices.Add(new Vertex { X = v.X + load[0], Y = v.Y + load[1], Z = v.Z + load[2] });
                // The new vertex touches only this edge, so it is a leaf and gets no equilibrium
                // rows. With Q = 1 the force equals the load's x-y length, so a load of 0,-10
                // gives F = 10.
                var e = new Edge { U = key, V = form.Vertices.Count - 1, IsInd = true, Q = 1 };
                e.F = form.LengthOf(e);
                form.Edges.Add(e);
            }
        }

        /// <summary>Solves the dependent edges' Q from the independent ones, then F for all.</summary>
        static void RunFormUpdateFromQind(RhinoDoc doc)
        {
            var form = FormDiagram;
            var ind = Enumerable.Range(0, form.Edges.Count).Where(i => form.Edges[i].IsInd).ToList();
            if (ind.Count == 0)
                throw Fail("There is no independent edge: run IGS_form_select_ind first.");
            var dep = Enumerable.Range(0, form.Edges.Count).Except(ind).ToList();
            var qInd = Vector<double>.Build.DenseOfEnumerable(ind.Select(i => form.Edges[i].Q));
            // Solves A_dep qDep = -A_ind qInd in the least-squares sense, balancing each free
            // vertex as nearly as the geometry allows. With no dependent edges, the padded
            // one-column matrix gives a one-entry qDep that the loop below never reads.
            var qDep = PseudoInverse(Equilibrium(form, dep)) * -(Equilibrium(form, ind) * qInd);
            for (int c = 0; c < dep.Count; c++)
                form.Edges[dep[c]].Q = qDep[c];
            foreach (var e in form.Edges)
                e.F = e.Q * form.LengthOf(e);
            // DefaultIfEmpty makes this 0 when there are no free vertices.
            RhinoApp.WriteLine($"Largest residual: {N(Residuals(form).Values.DefaultIfEmpty().Max())}");
        }

        static void RunFormComputeLoadpath(RhinoDoc doc)
        {
            var form = FormDiagram;
            // Edges with a leaf end, which are load and reaction edges, are left out. Each other
            // edge adds |F| times its x-y length, so F = -3 on an edge of length 2 adds 6.
            var path = form.Edges.Where(e => !form.IsLeaf(e.U) && !form.IsLeaf(e.V)).Sum(e => Math.Abs(e.F) * form.LengthOf(e));
            RhinoApp.WriteLine($"Load path: {N(path)}");
        }

        /// <summary>
        /// C# evaluates arguments left to right, so FormDiagram runs before
        /// Scene.Form.Vertices.Count and a missing form ends with its message instead of a null
        /// reference.
        /// </summary>
        static void RunFormMove(RhinoDoc doc) =>
            Move(FormDiagram, Enumerable.Range(0, Scene.Form.Vertices.Count), AskVector("Move vector"));

        static void RunFormMoveNodes(RhinoDoc doc) =>
            Move(FormDiagram, AskKeys("Vertex keys", Scene.Form.Vertices.Count), AskVector("Move vector"));

        static void Move(Diagram diagram, IEnumerable<int> keys, double[] by)
        {
            // Keys come from AskKeys or a full range, so each is a valid index; a key typed twice
            // moves its vertex twice.
            foreach (var v in keys.Select(key => diagram.Vertices[key]))
            {
                v.X += by[0];
                v.Y += by[1];
                v.Z += by[2];
            }
        }

        static void RunCheckEquilibrium(RhinoDoc doc)
        {
            var residuals = Residuals(FormDiagram);
            // Only residuals above tol.forces are listed; with no free vertices nothing is over,
            // and the form counts as in equilibrium.
            var over = residuals.Where(r => r.Value > Scene.Settings["tol.forces"]).ToList();
            RhinoApp.WriteLine(over.Count == 0 ? "The form is in equilibrium." : $"Largest residual: {N(residuals.Values.Max())}");
            foreach (var r in over)
                RhinoApp.WriteLine($"Residual at vertex {r.Key}: {N(r.Value)}");
        }

        /// <summary>
        /// The equilibrium matrix of the given edges: two rows (x, y) per free vertex, a column per
        /// edge e = (u, v) with d = x_v - x_u, +d in u's rows and -d in v's rows.
        /// </summary>
        static Matrix<double> Equilibrium(Diagram form, IList<int> edges)
        {
            // A vertex is free when it is neither fixed nor a leaf. Its rows come from its
            // position in this list, and Residuals relies on its own FreeVertices call giving the
            // same order.
            var free = form.FreeVertices().ToList();
            // MathNet has no empty matrix; an all-zero row or column changes no rank or solution.
            var matrix = Matrix<double>.Build.Dense(Math.Max(1, 2 * free.Count), Math.Max(1, edges.Count));
            for (int c = 0; c < edges.Count; c++)
            {
                var e = form.Edges[edges[c]];
                var d = form.Vector(e);
                // A fixed or leaf end has index -1 and gets no entries, so only free ends are
                // balanced.
                int u = free.IndexOf(e.U), v = free.IndexOf(e.V);
                // Only x and y are used. Each row sums q times the vector from that vertex to the
                // edge's other end, so an edge from 0 to 1 with d = (2, 0) puts 2 in vertex 0's x
                // row and -2 in vertex 1's.
                for (int axis = 0; axis < 2; axis++)
                {
                    if (u >= 0)
                        matrix[2 * u + axis, c] = d[axis];
                    if (v >= 0)
                        matrix[2 * v + axis, c] = -d[axis];
                }
            }
            return matrix;
        }

        /// <summary>The SVD pseudo-inverse, for least squares; MathNet's gives NaN for an all-zero matrix.</summary>
        static Matrix<double> PseudoInverse(Matrix<double> matrix) =>
            matrix.FrobeniusNorm() == 0 ? Matrix<double>.Build.Dense(matrix.ColumnCount, matrix.RowCount) : matrix.PseudoInverse();

        /// <summary>The size of sum Q_e (x_v - x_u) at each free vertex.</summary>
        static Dictionary<int, double> Residuals(Diagram form)
        {
            // r holds, for each free vertex, the x and y sums of Q_e times the vector to the other
            // end.
            var r = Equilibrium(form, Enumerable.Range(0, form.Edges.Count).ToList())
                * Vector<double>.Build.DenseOfEnumerable(form.Edges.Select(e => e.Q));
            // Each free vertex key maps to the length of its (x, y) residual, so (3, 4) gives 5.
            return form.FreeVertices().Select((v, row) => (v, row))
                .ToDictionary(p => p.v, p => Math.Sqrt(r[2 * p.row] * r[2 * p.row] + r[2 * p.row + 1] * r[2 * p.row + 1]));
        }
    }
}
