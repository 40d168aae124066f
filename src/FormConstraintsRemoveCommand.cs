/*
 * Exposes IGS_form_constraints_remove as a Rhino command that carries a constant id and passes
 * every run, after ProjectPlugin.Initialize, to ProjectPlugin.RunCode along with the document and
 * mode.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsRemoveCommand : global::Rhino.Commands.Command
    {
      /// <summary>
      /// This is the id handed to RunCode; it is created once per object and never changes.
      /// </summary>
      public System.Guid CommandId { get; } = new System.Guid("513c90d9-5169-40c2-837c-4e5fe69e2e1e");
      public FormConstraintsRemoveCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the FormConstraintsRemoveCommand command.
      /// </summary>
      public static FormConstraintsRemoveCommand Instance { get; private set; }

      public override string EnglishName => "IGS_form_constraints_remove";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
