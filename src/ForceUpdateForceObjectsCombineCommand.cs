/*
 * Wraps the command IGS_force_update_force_objects_combine: the constructor stores the object in
 * Instance, and RunCommand forwards the document and run mode, together with the command and its
 * constant id, to ProjectPlugin.RunCode once ProjectPlugin.Initialize has been called.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("f43f70ee-b180-4763-8b79-ed32bd9e515a")]
    [CommandStyle(Style.ScriptRunner)]
    public class ForceUpdateForceObjectsCombineCommand : global::Rhino.Commands.Command
    {
      /// <summary>
      /// The id must stay equal to the Guid attribute on the class for the two to keep naming the
      /// same command.
      /// </summary>
      public System.Guid CommandId { get; } = new System.Guid("f43f70ee-b180-4763-8b79-ed32bd9e515a");
      public ForceUpdateForceObjectsCombineCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the ForceUpdateForceObjectsCombineCommand command.
      /// </summary>
      public static ForceUpdateForceObjectsCombineCommand Instance { get; private set; }

      public override string EnglishName => "IGS_force_update_force_objects_combine";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
