using System;
using System.IO;
using Rhino;
using Rhino.PlugIns;
using RhinoCodePlatform.Rhino3D.Projects.Plugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Loads the plug-in as the host does and runs typed commands, keeping what they print.</summary>
    static class Host
    {
        static Host() => PlugIn.LoadPlugIn(typeof(ProjectPlugin).Assembly.Location);

        public static Scene Scene => ProjectPlugin.Scene;

        /// <summary>Runs each line after a new session; input is what the console would give to prompts.</summary>
        public static string RunTyping(string input, params string[] lines)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            RhinoApp.RunScript("IGS", false);
            foreach (var line in lines)
                output.WriteLine($"{line} -> {RhinoApp.RunScript(line, false)}");
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            return output.ToString();
        }

        public static string Run(params string[] lines) => RunTyping("", lines);
    }
}
