/*
 * Registers IGS_form_constraints_force_2 with Rhino as a script-runner command. The constructor
 * publishes it through Instance, and each run defers to ProjectPlugin.RunCode under CommandId
 * after Initialize.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("fe9c7bf9-73db-4f76-b5b1-a151e2dc4a53")]
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsForce2Command : global::Rhino.Commands.Command
    {
      public System.Guid CommandId { get; } = new System.Guid("fe9c7bf9-73db-4f76-b5b1-a151e2dc4a53");
      public FormConstraintsForce2Command()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the FormConstraintsForce2Command command.
      /// </summary>
      public static FormConstraintsForce2Command Instance { get; private set; }

      public override string EnglishName => "IGS_form_constraints_force_2";

      /// <summary>
      /// Initialize runs first on every call, and RunCode's Result is what Rhino receives.
      /// </summary>
      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
