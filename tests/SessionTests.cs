/*
 * Tests session-level behaviour. The cases cover loading a form and drawing it to an SVG file,
 * unknown commands, settings with undo and redo, empty prompt answers, saving and reopening, and
 * starting a fresh session. Truss is the sample form file in the test output folder, and the other
 * test classes use it too.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class SessionTests
    {
        public static readonly string Truss = Path.Combine(AppContext.BaseDirectory, "truss.json");

        [Fact]
        public void FormReadsTheLinesAndRedrawShowsThem()
        {
            var view = Path.GetTempFileName();
            // Redraw writes SVG only while RHINO_VIEW names a file; clearing it afterwards keeps
            // redraws in other tests from writing.
            Environment.SetEnvironmentVariable("RHINO_VIEW", view);
            var output = Host.Run($"IGS_form {Truss}", "IGS_scene_redraw");
            Environment.SetEnvironmentVariable("RHINO_VIEW", null);
            Assert.Contains("6 vertices, 6 edges", output);
            // The 18 drawn objects appear in the SVG as 6 lines and 12 circled dots, and one dot
            // is labelled "e3 0".
            Assert.Contains("Drew 18 objects", output);
            var svg = File.ReadAllText(view);
            Assert.Equal(6, Regex.Matches(svg, "<line").Count);
            Assert.Equal(12, Regex.Matches(svg, "<circle").Count);
            Assert.Contains(">e3 0<", svg);
        }

        [Fact]
        public void UnknownCommandIsNamed()
        {
            Assert.Contains("Unknown command: Nonsense\nNonsense -> False", Host.Run("Nonsense"));
        }

        [Fact]
        public void SettingsUndoAndRedo()
        {
            // The first undo fails because the history is empty; after setting 2 then 3, two undos
            // and one redo leave tol.angles at 2.
            var output = Host.Run("IGS_session_undo", "IGS_settings tol.angles 2", "IGS_settings tol.angles 3",
                "IGS_session_undo", "IGS_session_undo", "IGS_session_redo", "IGS_settings nosuch 1");
            Assert.Equal(2, Host.Scene.Settings["tol.angles"]);
            Assert.Contains("There is no setting nosuch.\nIGS_settings nosuch 1 -> False", output);
            Assert.Contains("There is nothing to undo.", output);
        }

        [Fact]
        public void EmptyAnswerChangesNothing()
        {
            // The newline is an empty answer to the value prompt, so the setting keeps its default
            // 1 and nothing is added to undo.
            var output = Host.RunTyping("\n", "IGS_settings tol.angles");
            Assert.Contains("IGS_settings tol.angles -> False", output);
            Assert.Equal(1, Host.Scene.Settings["tol.angles"]);
            Assert.Empty(Host.Scene.Undo);
        }

        [Fact]
        public void SaveClearAndOpen()
        {
            var file = Path.GetTempFileName();
            // After saving and clearing, opening the file brings back the 6 edges; the missing
            // file only prints a message, so the reopened form survives.
            var output = Host.Run($"IGS_form {Truss}", $"IGS_session_save {file}", "IGS_scene_clear", $"IGS_session_open {file}",
                "IGS_session_open nosuch.json");
            Assert.Equal(6, Host.Scene.Form.Edges.Count);
            Assert.Contains("There is no file nosuch.json.", output);
            Host.Run($"IGS_form {Truss}", "IGS_scene_clear");
            Assert.Null(Host.Scene.Form);
        }

        [Fact]
        public void IgsStartsANewSession()
        {
            // The final IGS starts a new session mid-run, which drops the form, resets iterations
            // from 5 to its default 100, and empties the undo history.
            Host.Run($"IGS_form {Truss}", "IGS_settings iterations 5", "IGS");
            Assert.Null(Host.Scene.Form);
            Assert.Equal(100, Host.Scene.Settings["iterations"]);
            Assert.Empty(Host.Scene.Undo);
        }
    }
}
