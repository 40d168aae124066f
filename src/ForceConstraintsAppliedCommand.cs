/*
 * Defines the script-runner command IGS_force_constraints_applied, which publishes itself through
 * Instance when it is constructed and, on each run, defers to ProjectPlugin.RunCode under its
 * constant id after calling ProjectPlugin.Initialize.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// This is the same GUID as the CommandId literal below, so the type's GUID and the id given to
    /// RunCode agree; editing only one of them splits the two apart.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a801d2e3-def8-437a-960c-2e5515e4d6b7")]
    [CommandStyle(Style.ScriptRunner)]
    public class ForceConstraintsAppliedCommand : global::Rhino.Commands.Command
    {
      public System.Guid CommandId { get; } = new System.Guid("a801d2e3-def8-437a-960c-2e5515e4d6b7");
      public ForceConstraintsAppliedCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the ForceConstraintsAppliedCommand command.
      /// </summary>
      public static ForceConstraintsAppliedCommand Instance { get; private set; }

      public override string EnglishName => "IGS_force_constraints_applied";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
