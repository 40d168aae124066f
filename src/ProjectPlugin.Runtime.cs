/*
 * Dispatches each command to its script and wraps the run in undo history. RunCode snapshots the
 * shared Scene as JSON and runs the script. If the script throws Stop, the snapshot is restored;
 * otherwise, when the snapshot changed, the old one goes on the undo stack and the scene is
 * redrawn. Scripts end early only by throwing Stop, which Fail builds after printing a message,
 * and which Ask and AskNumber throw when a prompt does not succeed. The prompt helpers parse
 * comma-separated numbers and keys with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.Input;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    public partial class ProjectPlugin
    {
        /// <summary>The scene every script works on. Initialize creates it.</summary>
        public static Scene Scene { get; private set; }

        /// <summary>The script of each command, keyed by the Guid the command hands to RunCode.</summary>
        static readonly Dictionary<Guid, Action<RhinoDoc>> Scripts = new Dictionary<Guid, Action<RhinoDoc>>
        {
            [new Guid("cbe44ec3-59b5-43c5-a9ba-1b288066ac3d")] = RunIgs,
            [new Guid("f0334dac-553a-4459-837b-2c72cee444db")] = RunSceneClear,
            [new Guid("5cfc9693-1c1b-4c3a-b709-8e6f2952a006")] = RunSceneRedraw,
            [new Guid("4aa05fe8-5b36-49c2-938e-a5d6d2f13360")] = RunSessionSave,
            [new Guid("449305f9-fc45-4537-80ac-cbb1cbf9321e")] = RunSessionOpen,
            [new Guid("8df6cbdf-5fa2-4430-8a95-e77359ec888e")] = RunSessionUndo,
            [new Guid("4905cf0e-f801-4bc0-a96f-3e54e28054ec")] = RunSessionRedo,
            [new Guid("72791bb4-9a35-4da2-a118-6e96b2c9b2ef")] = RunSettings,
            [new Guid("eb6f2297-a8f4-404e-bec2-d0d1e003b003")] = RunForm,
            [new Guid("6894f5c1-6822-449c-ac0b-7139d2cca021")] = RunFormAttributes,
            [new Guid("4d0539cf-06d4-40da-9696-8dcb30d5f270")] = RunFormSelectFixed,
            [new Guid("aeb2d929-b4ea-4a58-a379-527beaaa9036")] = RunFormSelectInd,
            [new Guid("3fe3f8bc-62e5-4b6b-9295-0362b404fc88")] = RunFormCheckDof,
            [new Guid("f3958757-8603-4d59-b4b7-dbd1444a05d3")] = RunFormAssignForces,
            [new Guid("a21d0611-2baa-45d0-b982-982063c04a05")] = RunFormLoads,
            [new Guid("8bd2bed8-84ad-4864-a2d6-1d0131e6c44d")] = RunFormUpdateFromQind,
            [new Guid("f4218054-1037-4f5b-8c39-e67088b64bca")] = RunFormComputeLoadpath,
            [new Guid("af6cf2e9-8dc7-441e-a4cb-db5a2a7d9bcb")] = RunFormMove,
            [new Guid("22844833-f7e1-48a5-91da-7f9e4c0be891")] = RunFormMoveNodes,
            [new Guid("23902b69-00b4-485a-abf6-db175ed779dd")] = RunCheckEquilibrium,
            [new Guid("3fcc8475-f029-4596-aad2-6c865d949e70")] = RunForceFromForm,
            [new Guid("2adc716d-d616-4f2c-b6c3-77b070ea0fc2")] = RunForceUpdate,
            [new Guid("f43f70ee-b180-4763-8b79-ed32bd9e515a")] = RunForceUpdate,
            [new Guid("9a9ba83e-1cbd-43d4-bed4-62ccd1b7ee14")] = RunForceMove,
            [new Guid("dbed12ee-81b2-4436-8943-b72118ac5619")] = RunForceMoveNodes,
            [new Guid("42309902-8c76-4278-9823-f78640352e35")] = RunForceScale,
            [new Guid("c4efeeca-011b-4fb9-9307-46a93bc9bad2")] = RunForceScale,
            [new Guid("2d3fba16-e51b-4951-bd08-d0e801f1afe5")] = RunForceSelectAnchor,
            [new Guid("0d1fc5f6-bd02-4a9e-97a5-887b0fa7a178")] = RunForceSelectFixed,
            [new Guid("d9f7c9de-52ab-4475-b828-5b01ed529c17")] = RunCheckAngles,
            [new Guid("a003edae-8451-44fb-809c-f7a22e00fd64")] = RunFormUpdateFromForce,
            [new Guid("115cf2d0-ed0e-4bb0-a79f-0ef5ea6860a9")] = RunFormUpdateFromForce,
            [new Guid("c3a15e0c-1156-42e4-941f-68862182731c")] = RunUpdateBoth,
            [new Guid("d4a01125-73f4-4540-8027-876969d566c7")] = RunFormConstraintsVertices,
            [new Guid("799defc3-eb24-4b39-9364-810a1bf1f66b")] = RunFormConstraintsEdges,
            [new Guid("9c2bcfdf-a19f-4f87-b62e-6d60219b9ab9")] = RunFormConstraintsCustom,
            [new Guid("efc106d6-72ac-464c-8f3b-56d6f4f02cf3")] = RunFormConstraintsDefault,
            [new Guid("ad3e9e5e-0abf-4275-99b1-73a130414f57")] = RunFormConstraintsCorners,
            [new Guid("fe9c7bf9-73db-4f76-b5b1-a151e2dc4a53")] = RunFormConstraintsForce2,
            [new Guid("513c90d9-5169-40c2-837c-4e5fe69e2e1e")] = RunFormConstraintsRemove,
            [new Guid("cd8cddca-4feb-4915-87eb-479351926519")] = RunFormConstraintsExportJson,
            [new Guid("72e99897-d4d0-40eb-b5a9-e99bffcf69da")] = RunForceConstraintsVertices,
            [new Guid("a801d2e3-def8-437a-960c-2e5515e4d6b7")] = RunForceConstraintsApplied,
            [new Guid("cf6c83f9-9ea9-48b4-b711-eacbbbb37d75")] = RunForceLoadsVertices,
        };

        /// <summary>IGS, undo and redo keep the history themselves: their runs push no snapshot.</summary>
        static readonly Action<RhinoDoc>[] HistoryScripts = { RunIgs, RunSessionUndo, RunSessionRedo };

        /// <summary>Starts the add-in once: the scene with default settings.</summary>
        public static void Initialize()
        {
            // Calling Initialize again keeps the existing scene and its history.
            if (Scene == null)
                Scene = new Scene();
        }

        /// <summary>
        /// Runs the script registered under the id. When it changes the scene, the scene as it was
        /// goes on the undo stack and the scene is drawn again; when it stops early, nothing changes.
        /// </summary>
        public static Result RunCode(Command command, Guid id, RhinoDoc doc, RunMode mode)
        {
            if (!Scripts.TryGetValue(id, out var script))
            {
                RhinoApp.WriteLine($"{command.EnglishName} has no script.");
                return Result.Failure;
            }
            // The snapshot holds settings and both diagrams. It leaves out the undo and redo
            // stacks, which are JsonIgnore, and the private list of drawn objects.
            var before = Scene.Snapshot();
            try
            {
                script(doc);
            }
            catch (Stop stop)
            {
                // Restoring undoes whatever the script changed before it stopped, so a command
                // either finishes or leaves the scene as it was.
                Scene.Restore(before);
                return stop.Result;
            }
            // Change is found by comparing JSON text, so a command that only prints or saves adds
            // no undo step and causes no redraw.
            if (Scene.Snapshot() != before)
            {
                // Contains finds the script because delegates to the same static method compare
                // equal. These scripts manage the stacks themselves, and pushing here would put
                // the cleared or stepped-from scene back on undo.
                if (!HistoryScripts.Contains(script))
                {
                    Scene.Undo.Push(before);
                    // A new change makes the old redo snapshots unreachable, so redo is emptied.
                    Scene.Redo.Clear();
                }
                // Drawing follows only a change, which is why RunSceneRedraw calls Draw itself.
                Scene.Draw(doc);
            }
            return Result.Success;
        }

        /// <summary>Ends a script early with its result.</summary>
        sealed class Stop : Exception
        {
            public Stop(Result result) => Result = result;

            public Result Result { get; }
        }

        /// <summary>
        /// Fail returns the Stop instead of throwing it, so callers write throw Fail(...), which
        /// also works inside expressions.
        /// </summary>
        static Stop Fail(string message)
        {
            RhinoApp.WriteLine(message);
            return new Stop(Result.Failure);
        }

        /// <summary>
        /// Prints at most four decimals with a dot and no trailing zeros, so 1.23456 gives 1.2346
        /// and 2 gives 2.
        /// </summary>
        internal static string N(double number) => number.ToString("0.####", CultureInfo.InvariantCulture);

        /// <summary>
        /// A missing diagram ends the command as a Failure, with a hint of which command to run.
        /// </summary>
        static Diagram FormDiagram => Scene.Form ?? throw Fail("There is no form diagram: run IGS_form first.");

        static Diagram ForceDiagram => Scene.Force ?? throw Fail("There is no force diagram: run IGS_force_from_form first.");

        static string Ask(string prompt)
        {
            var answer = "";
            // Any result other than Success, such as a cancel, ends the script with that result
            // and no message.
            var result = RhinoGet.GetString(prompt, true, ref answer);
            return result == Result.Success ? answer : throw new Stop(result);
        }

        static double AskNumber(string prompt, double number)
        {
            // number goes in as the default and comes out as the answer.
            var result = RhinoGet.GetNumber(prompt, true, ref number);
            return result == Result.Success ? number : throw new Stop(result);
        }

        /// <summary>
        /// Splits on commas only and parses each word with a dot as the decimal separator, so
        /// 1.5,-2 gives 1.5 and -2. An empty word, as in 1,,2, is not a number, and ToArray forces
        /// the parse here.
        /// </summary>
        static double[] Numbers(string text) => text.Split(',').Select(word =>
            double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : throw Fail($"Not a number: {word}")).ToArray();

        /// <summary>Keys typed as one word, 0,2,5, each below count.</summary>
        static int[] AskKeys(string prompt, int count)
        {
            var keys = Ask(prompt).Split(',').Select(word =>
                int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out var key) ? key : throw Fail($"Not a key: {word}")).ToArray();
            // Checking starts after every word has parsed, and the first key out of range ends the
            // command: with count 4, the answer 0,4 reports key 4. Duplicates are kept.
            foreach (var key in keys.Where(key => key < 0 || key >= count))
                throw Fail($"Key {key} is out of range: there are {count}.");
            return keys;
        }

        /// <summary>A vector typed as x,y or x,y,z.</summary>
        static double[] AskVector(string prompt)
        {
            var numbers = Numbers(Ask(prompt));
            if (numbers.Length < 2 || numbers.Length > 3)
                throw Fail("Type a vector as x,y or x,y,z.");
            // A missing z becomes 0, so 3,4 gives (3, 4, 0).
            return new[] { numbers[0], numbers[1], numbers.Length == 3 ? numbers[2] : 0 };
        }
    }
}
