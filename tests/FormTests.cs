/*
 * Tests the form-diagram commands on the sample truss. The cases cover degrees of freedom as
 * supports are added, solving forces from one independent edge, loads, moves and edge attributes,
 * and failing commands that leave the scene unchanged. Solved is shared with the other test
 * classes as the command list that yields a form with forces.
 */
using System.Linq;
using Xunit;
using static Tests.SessionTests;

namespace Tests
{
    public class FormTests
    {
        /// <summary>
        /// Edge 3 is made independent with force -1, and the update spreads forces from it to the
        /// other edges.
        /// </summary>
        public static readonly string[] Solved =
            { $"IGS_form {Truss}", "IGS_form_select_ind 3", "IGS_form_assign_forces -1", "IGS_form_update_from_qind" };

        [Fact]
        public void CheckDofCountsWithAndWithoutSupports()
        {
            // The three DOF checks run with no supports, then vertices 0 and 1 fixed, then 0 to 2
            // fixed, and the output must hold all three count pairs.
            var output = Host.Run($"IGS_form {Truss}", "IGS_form_check_dof", "IGS_form_select_fixed 0,1", "IGS_form_check_dof",
                "IGS_form_select_fixed 0,1,2", "IGS_form_check_dof");
            Assert.Contains("k = 1, m = 1", output);
            Assert.Contains("k = 4, m = 0", output);
            Assert.Contains("k = 6, m = 0", output);
            Assert.Equal(new[] { true, true, true, false, false, false }, Host.Scene.Form.Vertices.Select(v => v.IsFixed));
        }

        [Fact]
        public void SolveFromTheLoadThenCheck()
        {
            var output = Host.Run(Solved.Concat(new[] { "IGS_form_compute_loadpath", "IGS_check_equilibrium",
                "IGS_form_move_nodes 2 0.5,0", "IGS_check_equilibrium" }).ToArray());
            // Edge 3 keeps its assigned -1, and the other forces follow from equilibrium, rounded
            // to four places.
            Assert.Equal(new[] { 0.5, -0.7071, -0.7071, -1, -0.5, -0.5 }, Host.Scene.Form.Edges.Select(e => System.Math.Round(e.F, 4)));
            Assert.Contains("Load path: 6\n", output);
            Assert.Contains("The form is in equilibrium.", output);
            // Moving node 2 by 0.5 after solving breaks equilibrium there, leaving a residual of
            // 0.75.
            Assert.Contains("Residual at vertex 2: 0.75", output);
        }

        [Fact]
        public void LoadsMoveAndAttributes()
        {
            // Vertex 0 starts at the origin, so the load adds vertex 6 at (0, -2) and the move by
            // 1,1 puts it at (1, -1). Vertex 2 goes from (2, 2) to (3, 4) after both moves, and
            // the new load edge 6 is independent with force 2.
            Host.Run($"IGS_form {Truss}", "IGS_form_loads 0 0,-2", "IGS_form_move 1,1", "IGS_form_move_nodes 2 0,1",
                "IGS_form_attributes edge 0 F 3");
            var form = Host.Scene.Form;
            Assert.Equal((1.0, -1.0), (form.Vertices[6].X, form.Vertices[6].Y));
            Assert.Equal((3.0, 4.0), (form.Vertices[2].X, form.Vertices[2].Y));
            Assert.True(form.Edges[6].IsInd);
            Assert.Equal(2, form.Edges[6].F);
            Assert.Equal(3, form.Edges[0].F);
        }

        [Fact]
        public void ErrorsChangeNothing()
        {
            // Each bad command prints its reason and returns False.
            var output = Host.Run($"IGS_form {Truss}", "IGS_form_select_ind 99", "IGS_form_update_from_qind", "IGS_form_attributes edge 0 U 1");
            Assert.Contains("Key 99 is out of range: there are 6.\nIGS_form_select_ind 99 -> False", output);
            Assert.Contains("There is no independent edge: run IGS_form_select_ind first.\nIGS_form_update_from_qind -> False", output);
            Assert.Contains("There is no number or true/false attribute U.", output);
            // The newline is an empty answer to the force prompt, so IGS_form_assign_forces fails
            // and edge 3 keeps force 0.
            output = Host.RunTyping("\n", $"IGS_form {Truss}", "IGS_form_select_ind 3", "IGS_form_assign_forces");
            Assert.Contains("IGS_form_assign_forces -> False", output);
            Assert.Equal(0, Host.Scene.Form.Edges[3].F);
            // Only the two successful commands, IGS_form and the selection, leave undo entries.
            Assert.Equal(2, Host.Scene.Undo.Count);
        }
    }
}
