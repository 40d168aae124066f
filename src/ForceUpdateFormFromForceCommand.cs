/*
 * Declares IGS_force_update_form_from_force as a script-runner Rhino command with no logic of its
 * own. Each run initializes ProjectPlugin and returns the Result of ProjectPlugin.RunCode for this
 * command's fixed id.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("115cf2d0-ed0e-4bb0-a79f-0ef5ea6860a9")]
    [CommandStyle(Style.ScriptRunner)]
    public class ForceUpdateFormFromForceCommand : global::Rhino.Commands.Command
    {
      public System.Guid CommandId { get; } = new System.Guid("115cf2d0-ed0e-4bb0-a79f-0ef5ea6860a9");
      public ForceUpdateFormFromForceCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the ForceUpdateFormFromForceCommand command.
      /// </summary>
      public static ForceUpdateFormFromForceCommand Instance { get; private set; }

      /// <summary>
      /// This is the command-line name, which is separate from the class name and the GUID.
      /// </summary>
      public override string EnglishName => "IGS_force_update_form_from_force";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
