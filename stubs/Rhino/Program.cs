// Stand-in for the Rhino host program: `Rhino <plug-in dll>` loads the plug-in, then runs each line
// typed at the `Command:` prompt through RhinoApp.RunScript.
using System;
using Rhino;
using Rhino.PlugIns;

if (args.Length != 1)
{
    Console.WriteLine("Usage: Rhino <plug-in dll>");
    return 1;
}
PlugIn.LoadPlugIn(args[0]);
while (true)
{
    Console.Write("Command: ");
    var line = Console.ReadLine();
    if (line == null)
        return 0;
    if (line.Trim().Length > 0)
        RhinoApp.RunScript(line, true);
}
