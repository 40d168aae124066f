/*
 * Defines the command IGS_form_constraints_export_json as a wrapper whose run first calls
 * ProjectPlugin.Initialize and then returns the Result of ProjectPlugin.RunCode, given this
 * command, its fixed id, the document and the run mode.
 */
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects;
using RhinoCodePlatform.Rhino3D.UI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [System.Runtime.InteropServices.Guid("cd8cddca-4feb-4915-87eb-479351926519")]
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsExportJsonCommand : global::Rhino.Commands.Command
    {
      /// <summary>
      /// This matches the class's Guid attribute; it is a new Guid built from the same string, not
      /// a generated value.
      /// </summary>
      public System.Guid CommandId { get; } = new System.Guid("cd8cddca-4feb-4915-87eb-479351926519");
      public FormConstraintsExportJsonCommand()
      {
        Instance = this;
      }

      /// <summary>
      /// Gets the only instance of the FormConstraintsExportJsonCommand command.
      /// </summary>
      public static FormConstraintsExportJsonCommand Instance { get; private set; }

      public override string EnglishName => "IGS_form_constraints_export_json";

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}           
