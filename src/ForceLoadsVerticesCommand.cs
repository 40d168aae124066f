/*
 * Registers IGS_force_loads_vertices as a script-runner command whose every run calls
 * ProjectPlugin.Initialize and then returns whatever ProjectPlugin.RunCode reports for this
 * command's id.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("cf6c83f9-9ea9-48b4-b711-eacbbbb37d75")]
    [CommandStyle(Style.ScriptRunner)]
    public class ForceLoadsVerticesCommand : global::Rhino.Commands.Command
    {
      /// <summary>
      /// This literal repeats the class's Guid attribute value.
      /// </summary>
      public System.Guid CommandId { get; } = new System.Guid("cf6c83f9-9ea9-48b4-b711-eacbbbb37d75");
      public ForceLoadsVerticesCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the ForceLoadsVerticesCommand command.
      /// </summary>
      public static ForceLoadsVerticesCommand Instance { get; private set; }

      public override string EnglishName => "IGS_force_loads_vertices";

      /// <summary>
      /// Initialize is called before RunCode on every run. RunCode's Result goes back to Rhino
      /// unchanged, so success, cancel or failure is decided there.
      /// </summary>
      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
