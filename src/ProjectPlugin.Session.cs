/*
 * Scripts that manage the scene as a whole: starting a session, clearing and redrawing, saving and
 * opening snapshot files, stepping undo and redo, editing settings, and building the form diagram
 * from a file of lines. They work on ProjectPlugin.Scene and rely on RunCode around them. Their
 * changes become undo steps, except in IGS, undo and redo, which manage the stacks themselves.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Rhino;
using Rhino.Commands;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>The scripts of the scene, session and settings commands, and IGS_form.</summary>
    public partial class ProjectPlugin
    {
        /// <summary>IGS: a new session, with no diagrams, no history and default settings.</summary>
        static void RunIgs(RhinoDoc doc)
        {
            Scene.Form = Scene.Force = null;
            Scene.Settings = Scene.Defaults();
            // Because the history is cleared here, RunIgs is a history script; otherwise RunCode
            // would push the old scene back onto undo.
            Scene.Undo.Clear();
            Scene.Redo.Clear();
            RhinoApp.WriteLine("New session.");
        }

        static void RunSceneClear(RhinoDoc doc)
        {
            // Settings and history stay, and since the scene changes, RunCode makes the clear
            // undoable.
            Scene.Form = Scene.Force = null;
            RhinoApp.WriteLine("Scene cleared.");
        }

        static void RunSceneRedraw(RhinoDoc doc)
        {
            RhinoApp.WriteLine($"Drew {Scene.Draw(doc)} objects.");
        }

        static void RunSessionSave(RhinoDoc doc)
        {
            var file = Ask("Session file to save");
            // The file holds what Snapshot serializes: settings and both diagrams, without
            // history.
            File.WriteAllText(file, Scene.Snapshot());
            RhinoApp.WriteLine($"Saved {file}.");
        }

        static void RunSessionOpen(RhinoDoc doc)
        {
            var file = Ask("Session file to open");
            if (!File.Exists(file))
                throw Fail($"There is no file {file}.");
            // Restore replaces settings and diagrams but keeps the stacks, so opening a file can
            // be undone.
            Scene.Restore(File.ReadAllText(file));
            RhinoApp.WriteLine($"Opened {file}.");
        }

        static void RunSessionUndo(RhinoDoc doc) => Step(Scene.Undo, Scene.Redo, "undo");

        static void RunSessionRedo(RhinoDoc doc) => Step(Scene.Redo, Scene.Undo, "redo");

        /// <summary>Goes to the snapshot on top of one stack, keeping the scene on the other.</summary>
        static void Step(Stack<string> from, Stack<string> to, string name)
        {
            // An empty stack ends with Nothing instead of Failure, and the scene stays as it was.
            if (from.Count == 0)
            {
                RhinoApp.WriteLine($"There is nothing to {name}.");
                throw new Stop(Result.Nothing);
            }
            // The current scene must be saved before Restore overwrites it: undo pushes it on
            // redo, and redo pushes it on undo.
            to.Push(Scene.Snapshot());
            Scene.Restore(from.Pop());
            RhinoApp.WriteLine($"{name}: done.");
        }

        static void RunSettings(RhinoDoc doc)
        {
            foreach (var setting in Scene.Settings)
                RhinoApp.WriteLine($"{setting.Key} = {N(setting.Value)}");
            var name = Ask("Setting to change");
            // Names must match exactly as printed above, and the current value is offered as the
            // default.
            if (!Scene.Settings.ContainsKey(name))
                throw Fail($"There is no setting {name}.");
            Scene.Settings[name] = AskNumber(name, Scene.Settings[name]);
        }

        /// <summary>
        /// IGS_form: the form diagram from a JSON array of lines. Endpoints closer than tol.vertices
        /// are one vertex; zero-length and repeated lines are skipped.
        /// </summary>
        static void RunForm(RhinoDoc doc)
        {
            // Expects an array of lines, each made of two points; every point needs three numbers,
            // since p[2] is read.
            var lines = JsonSerializer.Deserialize<double[][][]>(File.ReadAllText(Ask("Lines file")));
            var form = new Diagram();
            int Key(double[] p)
            {
                // The first vertex whose squared distance is below tol.vertices squared is reused,
                // so with 0.001 the points (0,0,0) and (0.0005,0,0) become one vertex.
                var key = form.Vertices.FindIndex(v =>
                    (v.X - p[0]) * (v.X - p[0]) + (v.Y - p[1]) * (v.Y - p[1]) + (v.Z - p[2]) * (v.Z - p[2]) < Scene.Settings["tol.vertices"] * Scene.Settings["tol.vertices"]);
                if (key >= 0)
                    return key;
                form.Vertices.Add(new Vertex { X = p[0], Y = p[1], Z = p[2] });
                return form.Vertices.Count - 1;
            }
            foreach (var line in lines)
            {
                int u = Key(line[0]), v = Key(line[1]);
                // A line whose ends merge into one vertex, or that repeats an edge in either
                // direction, adds no edge, but its vertices stay.
                if (u != v && !form.Edges.Any(e => e.U == u && e.V == v || e.U == v && e.V == u))
                    form.Edges.Add(new Edge { U = u, V = v });
            }
            Scene.Form = form;
            // Force edges match form edges by index, so an old force diagram would no longer fit.
            Scene.Force = null;
            RhinoApp.WriteLine($"Form diagram: {form.Vertices.Count} vertices, {form.Edges.Count} edges.");
        }
    }
}
