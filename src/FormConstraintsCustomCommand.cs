/*
 * Registers IGS_form_constraints_custom, a script-runner command that delegates all of its work to
 * ProjectPlugin.RunCode, keyed by the constant id below, after calling ProjectPlugin.Initialize.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("9c2bcfdf-a19f-4f87-b62e-6d60219b9ab9")]
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsCustomCommand : global::Rhino.Commands.Command
    {
      public System.Guid CommandId { get; } = new System.Guid("9c2bcfdf-a19f-4f87-b62e-6d60219b9ab9");
      public FormConstraintsCustomCommand()
      {
        // The static Instance points at whichever object of this class was constructed last;
        // before any construction, it is null.
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the FormConstraintsCustomCommand command.
      /// </summary>
      public static FormConstraintsCustomCommand Instance { get; private set; }

      public override string EnglishName => "IGS_form_constraints_custom";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
