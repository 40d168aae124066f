/*
 * Tests the force-diagram commands: building the reciprocal diagram from a solved form, scaling
 * it, updating it after the form changes, and moving its vertices. Each test runs commands through
 * Host and then reads force vertex coordinates and edge lengths from the scene, or matches the
 * printed messages.
 */
using System;
using System.Linq;
using Xunit;
using static Tests.FormTests;
using static Tests.SessionTests;

namespace Tests
{
    public class ForceTests
    {
        static readonly string[] Made = Solved.Append("IGS_force_from_form").ToArray();

        /// <summary>
        /// Rounded to four places so that the tuples compare exactly with literals.
        /// </summary>
        static (double X, double Y) At(int key) => (Math.Round(Host.Scene.Force.Vertices[key].X, 4), Math.Round(Host.Scene.Force.Vertices[key].Y, 4));

        [Fact]
        public void FromFormMakesTheReciprocalDiagram()
        {
            // Without IGS_form_update_from_qind every form force is 0, so the command fails and
            // Host prints its False result right after the message.
            var output = Host.Run($"IGS_form {Truss}", "IGS_force_from_form");
            Assert.Contains("All forces are 0: run IGS_form_update_from_qind first.\nIGS_force_from_form -> False", output);
            output = Host.Run(Made.Append("IGS_check_angles").ToArray());
            var force = Host.Scene.Force;
            Assert.Equal(4, force.Vertices.Count);
            // The lengths are the magnitudes of the form forces in FormTests, for example -0.7071
            // becomes 0.7071, in edge order.
            Assert.Equal(new[] { 0.5, 0.7071, 0.7071, 1, 0.5, 0.5 }, force.Edges.Select(e => Math.Round(force.LengthOf(e), 4)));
            // The diagram is placed beside the form, with its lowest vertex coordinates at X 6 and
            // Y -1.
            Assert.Equal((6.0, -1.0), (force.Vertices.Min(v => v.X), force.Vertices.Min(v => v.Y)));
            Assert.Contains("Largest angle: 0 degrees", output);
        }

        [Fact]
        public void ScaleAboutTheAnchor()
        {
            // Edge 3, of length 1 before scaling, ends at length 2; the final scale 0 is rejected
            // and changes nothing.
            var output = Host.Run(Made.Concat(new[] { "IGS_force_scale 2", "IGS_force_handles_scale 0.5", "IGS_force_scale 2", "IGS_force_scale 0" }).ToArray());
            Assert.Equal(2, Host.Scene.Settings["scale.force"]);
            Assert.Equal(2, Host.Scene.Force.LengthOf(Host.Scene.Force.Edges[3]), 9);
            Assert.Equal((6.0, -0.5), At(0));
            Assert.Contains("The scale factor must be greater than 0.\nIGS_force_scale 0 -> False", output);
        }

        [Fact]
        public void UpdateHoldsTheAnchorAndFixedVertices()
        {
            // With force vertex 2 as the anchor and vertex 1 fixed, the update after form nodes 2
            // and 3 move 0.5 in X leaves those vertices at (6.5, 0) and (6.5, -0.5).
            Host.Run(Made.Concat(new[] { "IGS_force_select_anchor 2", "IGS_force_select_fixed 1", "IGS_form_move_nodes 2,3 0.5,0",
                "IGS_form_update_from_qind", "IGS_force_update" }).ToArray());
            Assert.Equal(((6.5, -0.5), (6.5, 0.0)), (At(1), At(2)));
            // This run uses no anchor or fixed vertices and expects an exact result: no angle
            // deviation, zero residual, and force edge 4 at 0.375.
            var output = Host.Run(Made.Concat(new[] { "IGS_form_move_nodes 2,3 0.5,0", "IGS_form_update_from_qind",
                "IGS_force_update_force_objects_combine", "IGS_check_angles", "IGS_force_loads_vertices", "IGS_force_update" }).ToArray());
            Assert.Contains("Largest angle: 0 degrees", output);
            Assert.Contains("Largest residual: 0\nIGS_force_update -> True", output);
            Assert.Equal(0.375, Host.Scene.Force.LengthOf(Host.Scene.Force.Edges[4]), 9);
        }

        [Fact]
        public void MoveForceVertices()
        {
            // Vertex 0 ends at (7, -0.5) from the whole-diagram move alone, and vertex 3 gets both
            // shifts and ends at (7.5, -2).
            Host.Run(Made.Concat(new[] { "IGS_force_move 1,0", "IGS_force_move_nodes 3 0,-1" }).ToArray());
            Assert.Equal(((7.0, -0.5), (7.5, -2.0)), (At(0), At(3)));
        }
    }
}
