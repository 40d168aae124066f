// Stand-in for RhinoCommon's Rhino.PlugIns.PlugIn, with the loading Rhino does for a plug-in file.
using System;
using System.Linq;
using System.Reflection;
using Rhino.Commands;

namespace Rhino.PlugIns
{
    public abstract class PlugIn
    {
        /// <summary>
        /// Loads the plug-in assembly, creates its one PlugIn class and one instance of each
        /// Command class, and registers the commands by EnglishName.
        /// </summary>
        public static PlugIn LoadPlugIn(string path)
        {
            var types = Assembly.LoadFrom(path).GetTypes().Where(t => !t.IsAbstract).ToList();
            var plugIn = (PlugIn)Activator.CreateInstance(types.Single(t => t.IsSubclassOf(typeof(PlugIn))));
            foreach (var type in types.Where(t => t.IsSubclassOf(typeof(Command))))
            {
                var command = (Command)Activator.CreateInstance(type);
                RhinoApp.Commands[command.EnglishName] = command;
            }
            return plugIn;
        }
    }
}
