/*
 * Checks the form and force constraint commands through Host on the sample truss. Most tests build
 * the solved form and its force diagram, fix form vertices 0 and 1, move a force vertex, then run
 * constraint or update commands. They compare form vertex 2, edge forces, targets and lengths, the
 * printed messages, or an exported JSON file. Each Host.Run starts a new session, so the tests
 * pass nothing to one another beyond the Scene they read afterwards.
 */
using System;
using System.IO;
using System.Linq;
using RhinoCodePlatform.Rhino3D.Projects.Plugin;
using Xunit;
using static Tests.FormTests;

namespace Tests
{
    public class ConstraintTests
    {
        /// <summary>
        /// Solved leaves a form with forces, and the appended command adds the reciprocal force
        /// diagram that the force-side commands act on.
        /// </summary>
        static readonly string[] Made = Solved.Append("IGS_force_from_form").ToArray();

        /// <summary>
        /// Shifting force vertex 0 by -0.2 in X gives the update commands a changed force diagram
        /// to follow; the caller's lines run after these two steps.
        /// </summary>
        static string RunMoved(params string[] lines) =>
            Host.Run(Made.Concat(new[] { "IGS_form_select_fixed 0,1", "IGS_force_move_nodes 0 -0.2,0" }).Concat(lines).ToArray());

        /// <summary>
        /// Rounded to four places so that tuple equality against literals such as 1.4286 is exact.
        /// </summary>
        static (double X, double Y) C => (Math.Round(Host.Scene.Form.Vertices[2].X, 4), Math.Round(Host.Scene.Form.Vertices[2].Y, 4));

        /// <summary>
        /// Both command names are expected to give the same form after the move.
        /// </summary>
        [Theory]
        [InlineData("IGS_form_update_from_force")]
        [InlineData("IGS_force_update_form_from_force")]
        public void FormFromForce(string command)
        {
            var output = RunMoved(command);
            // Vertex 2 moves from (2, 2) to (2, 1.4286), edge 0 carries 0.7, fixed vertex 1 stays
            // at (4, 0), and the angle check finds no deviation.
            Assert.Equal((2, 1.4286), C);
            Assert.Equal(0.7, Host.Scene.Form.Edges[0].F, 9);
            Assert.Equal((4.0, 0.0), (Host.Scene.Form.Vertices[1].X, Host.Scene.Form.Vertices[1].Y));
            Assert.Contains("Largest angle: 0 degrees", output);
        }

        [Fact]
        public void LinesRestrictTheMove()
        {
            // Vertex 2 starts at (2, 2); a line with direction 1,0 keeps its Y at 2, and a 0,0
            // line leaves it exactly where it was.
            RunMoved("IGS_form_constraints_vertices 2 1,0", "IGS_form_update_from_force");
            Assert.Equal(2, C.Y);
            RunMoved("IGS_form_constraints_vertices 2 0,0", "IGS_form_update_from_force");
            Assert.Equal((2.0, 2.0), C);
        }

        [Fact]
        public void TargetAndLengthSteerTheEdge()
        {
            // Edge 3 is given target direction 1,1 and length 2, so its vector should become (√2,
            // √2), which is length 2 along the diagonal.
            RunMoved("IGS_form_constraints_custom 3 1,1", "IGS_form_attributes edge 3 Length 2", "IGS_form_update_from_force");
            var d = Host.Scene.Form.Vector(Host.Scene.Form.Edges[3]);
            Assert.Equal(Math.Sqrt(2), d[0], 3);
            Assert.Equal(Math.Sqrt(2), d[1], 3);
        }

        [Fact]
        public void UpdateBothMeetsHalfway()
        {
            // The number is read after the last "Largest angle: " in the output, so only the final
            // check counts.
            var output = RunMoved("IGS_update_both");
            var largest = double.Parse(output.Split("Largest angle: ").Last().Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
            Assert.True(largest < 0.1, output);
        }

        [Fact]
        public void ConstraintCommands()
        {
            // The exported constraint JSON is written to this temporary file.
            var file = Path.GetTempFileName();
            var output = Host.Run(Made.Concat(new[] { "IGS_form_constraints_default", "IGS_form_constraints_edges 0",
                "IGS_form_constraints_custom 1 0,1", "IGS_form_constraints_corners", "IGS_form_constraints_force_2 2 3",
                "IGS_force_constraints_applied", "IGS_force_constraints_vertices 0 1,0", "IGS_force_loads_vertices",
                $"IGS_form_constraints_export_json {file}" }).ToArray());
            Diagram form = Host.Scene.Form, force = Host.Scene.Force;
            // These messages come from the default, corners and force-applied commands in the same
            // run.
            Assert.Contains("3 leaf edges keep their direction.", output);
            Assert.Contains("3 corners held.", output);
            Assert.Contains("Fixed force vertices: 1,2,3", output);
            Assert.Equal(new[] { 4.0, 0 }, form.Edges[0].Target);
            Assert.Equal(new[] { 0.0, -1 }, form.Edges[4].Target);
            Assert.Equal((3.0, 1.0), (force.Edges[2].Length, Math.Round(force.Edges[3].Length, 9)));
            Assert.Equal(-1, force.Edges[3].Target[1], 9);
            Assert.Equal(new[] { 1.0, 0, 0 }, force.Vertices[0].Line);
            // The export groups entries by kind (Line, Target, Length) and then by element key;
            // only the start of the file is compared.
            Assert.StartsWith("{\"Line\":{\"0\":[0,0,0],\"1\":[0,0,0],\"2\":[0,0,0]},\"Target\":{\"0\":[4,0],\"1\":[0,1,0],\"3\":[0,1],\"4\":[0,-1],\"5\":[0,-1]},\"Length\":{\"2\":3,\"3\":1",
                File.ReadAllText(file));
            // A second run sets several constraints and then removes them, which should clear
            // every vertex line and edge target and reset force lengths to 0.
            Host.Run(Made.Concat(new[] { "IGS_form_constraints_corners", "IGS_form_constraints_default", "IGS_form_constraints_force_2 2 3",
                "IGS_form_constraints_remove" }).ToArray());
            Assert.All(Host.Scene.Form.Vertices, v => Assert.Null(v.Line));
            Assert.All(Host.Scene.Form.Edges, e => Assert.Null(e.Target));
            Assert.All(Host.Scene.Force.Edges, e => Assert.Equal(0, e.Length));
        }
    }
}
