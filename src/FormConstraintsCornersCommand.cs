/*
 * Provides the Rhino command IGS_form_constraints_corners, which keeps its one object in Instance
 * and, when run, calls ProjectPlugin.Initialize followed by ProjectPlugin.RunCode with its own id,
 * document and mode.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("ad3e9e5e-0abf-4275-99b1-73a130414f57")]
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsCornersCommand : global::Rhino.Commands.Command
    {
      public System.Guid CommandId { get; } = new System.Guid("ad3e9e5e-0abf-4275-99b1-73a130414f57");
      public FormConstraintsCornersCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the FormConstraintsCornersCommand command.
      /// </summary>
      public static FormConstraintsCornersCommand Instance { get; private set; }

      public override string EnglishName => "IGS_form_constraints_corners";

      /// <summary>
      /// The document and run mode are forwarded as received, and nothing here inspects or changes
      /// them first.
      /// </summary>
      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
