/*
 * Exposes IGS_force_constraints_vertices as a Rhino command. Constructing it stores the object in
 * Instance, and each run initializes ProjectPlugin before RunCode does the actual work under
 * CommandId.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// In RhinoCommon, the ScriptRunner style is the setting that lets a command's run call
    /// RhinoApp.RunScript.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceConstraintsVerticesCommand : global::Rhino.Commands.Command
    {
      public System.Guid CommandId { get; } = new System.Guid("72e99897-d4d0-40eb-b5a9-e99bffcf69da");
      public ForceConstraintsVerticesCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the ForceConstraintsVerticesCommand command.
      /// </summary>
      public static ForceConstraintsVerticesCommand Instance { get; private set; }

      /// <summary>
      /// This is the name typed at the Rhino command line.
      /// </summary>
      public override string EnglishName => "IGS_force_constraints_vertices";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
