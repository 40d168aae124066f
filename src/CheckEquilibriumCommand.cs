/*
 * Registers the Rhino command IGS_check_equilibrium, whose run does no work of its own: it calls
 * ProjectPlugin.Initialize and then hands this command, its fixed CommandId, the document and the
 * run mode to ProjectPlugin.RunCode.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [CommandStyle(Style.ScriptRunner)]
    public class CheckEquilibriumCommand : global::Rhino.Commands.Command
    {
      /// <summary>
      /// A constant id that is passed to RunCode on every run.
      /// </summary>
      public System.Guid CommandId { get; } = new System.Guid("23902b69-00b4-485a-abf6-db175ed779dd");
      public CheckEquilibriumCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the CheckEquilibriumCommand command.
      /// </summary>
      public static CheckEquilibriumCommand Instance { get; private set; }

      public override string EnglishName => "IGS_check_equilibrium";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
