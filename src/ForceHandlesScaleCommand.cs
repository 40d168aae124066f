/*
 * Adds the IGS_force_handles_scale command to Rhino as a thin wrapper: it keeps one reachable
 * object in Instance, and every run passes its fixed id, the document and the mode to
 * ProjectPlugin.RunCode after Initialize.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("c4efeeca-011b-4fb9-9307-46a93bc9bad2")]
    [CommandStyle(Style.ScriptRunner)]
    public class ForceHandlesScaleCommand : global::Rhino.Commands.Command
    {
      public System.Guid CommandId { get; } = new System.Guid("c4efeeca-011b-4fb9-9307-46a93bc9bad2");
      public ForceHandlesScaleCommand()
      {
        // Instance stays null until this constructor runs, and a later construction would replace
        // it with the newer object.
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the ForceHandlesScaleCommand command.
      /// </summary>
      public static ForceHandlesScaleCommand Instance { get; private set; }

      public override string EnglishName => "IGS_force_handles_scale";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
