// Stand-in for RhinoCommon's Rhino.RhinoApp: the command line, on the console.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Commands;

namespace Rhino
{
    public static class RhinoApp
    {
        internal static readonly Dictionary<string, Command> Commands = new(StringComparer.OrdinalIgnoreCase);
        internal static readonly Queue<string> Answers = new();
        internal static bool Echo;

        public static void WriteLine(string message) => Console.WriteLine(message);

        /// <summary>
        /// Runs one command: the first word names it, the other words answer its prompts in order.
        /// Returns true when the command succeeds.
        /// </summary>
        public static bool RunScript(string script, bool echo)
        {
            var words = script.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return false;
            if (!Commands.TryGetValue(words[0], out var command))
            {
                WriteLine($"Unknown command: {words[0]}");
                return false;
            }
            Answers.Clear();
            foreach (var word in words.Skip(1))
                Answers.Enqueue(word);
            Echo = echo;
            try
            {
                return command.Execute(RhinoDoc.ActiveDoc, RunMode.Scripted) == Result.Success;
            }
            catch (Exception e)
            {
                WriteLine($"{command.EnglishName}: {e.Message}");
                return false;
            }
            finally
            {
                Answers.Clear();
            }
        }
    }
}
