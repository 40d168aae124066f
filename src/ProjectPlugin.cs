using Rhino;
using Rhino.Commands;
using Rhino.PlugIns;
using System;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
		/// <para>
		/// Every RhinoCommon .rhp assembly must have one and only one PlugIn-derived
		/// class. DO NOT create instances of this class yourself. It is the
		/// responsibility of Rhino to create an instance of this class.
		/// </para>
		/// <para>To complete plug-in information, please also see all PlugInDescription
		/// attributes in AssemblyInfo.cs (you might need to click "Project" ->
		/// "Show All Files" to see it in the "Solution Explorer" window).</para>
		/// </summary>
		public partial class ProjectPlugin : PlugIn
    {
    }

    /// <summary>
    /// ScriptRunner style is what RhinoCommon requires of a command that runs script text through
    /// RhinoApp.RunScript. Every command in this file carries it.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class IgsCommand : Command
    {
        /// <summary>
        /// This is a property of its own, not an override of Command.Id, and a fresh Guid object is
        /// built per instance. It is the value handed to RunCode along with this command, and no
        /// two commands in this file share one.
        /// </summary>
        public Guid CommandId { get; } = new Guid("cbe44ec3-59b5-43c5-a9ba-1b288066ac3d");

        /// <summary>
        /// Rhino builds each command itself when it loads the plug-in, and this constructor records
        /// that object.
        /// </summary>
        public IgsCommand()
        {
            // Instance is null until Rhino has constructed the command. A later construction would
            // replace the earlier one.
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static IgsCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS";

        /// <summary>
        /// Each run goes through the same two steps in this order: start the add-in, then run the
        /// scripted action for this command's id.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // This is called on every run, before RunCode, so the add-in is started whichever IGS
            // command the user runs first.
            ProjectPlugin.Initialize();
            // The Result from RunCode goes back to Rhino unchanged, so whatever it reports is what
            // Rhino records for the command.
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Built the same way as IgsCommand. Only CommandId and the command name set it apart.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class SceneClearCommand : Command
    {
        public Guid CommandId { get; } = new Guid("f0334dac-553a-4459-837b-2c72cee444db");

        public SceneClearCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static SceneClearCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_scene_clear";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same shape as IgsCommand. Its CommandId must stay distinct from every other one in this
    /// file.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormSelectFixedCommand : Command
    {
        public Guid CommandId { get; } = new Guid("4d0539cf-06d4-40da-9696-8dcb30d5f270");

        public FormSelectFixedCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormSelectFixedCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_select_fixed";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same pattern as IgsCommand. Rhino command names must be unique, so its name cannot be reused
    /// by another command here.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormSelectIndCommand : Command
    {
        public Guid CommandId { get; } = new Guid("aeb2d929-b4ea-4a58-a379-527beaaa9036");

        public FormSelectIndCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormSelectIndCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_select_ind";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Follows IgsCommand. The add-in is started here too, so this command works even when run
    /// first.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormCheckDofCommand : Command
    {
        public Guid CommandId { get; } = new Guid("3fe3f8bc-62e5-4b6b-9295-0362b404fc88");

        public FormCheckDofCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormCheckDofCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_check_dof";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same as IgsCommand. Only the Guid passed to RunCode and the command name differ.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceFromFormCommand : Command
    {
        public Guid CommandId { get; } = new Guid("3fcc8475-f029-4596-aad2-6c865d949e70");

        public ForceFromFormCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static ForceFromFormCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_force_from_form";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Identical in structure to IgsCommand, with its own CommandId and name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormMoveNodesCommand : Command
    {
        public Guid CommandId { get; } = new Guid("22844833-f7e1-48a5-91da-7f9e4c0be891");

        public FormMoveNodesCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormMoveNodesCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_move_nodes";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same pattern as IgsCommand. Changing the Guid changes the id RunCode receives for this
    /// command.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceUpdateCommand : Command
    {
        public Guid CommandId { get; } = new Guid("2adc716d-d616-4f2c-b6c3-77b070ea0fc2");

        public ForceUpdateCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static ForceUpdateCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_force_update";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Built like IgsCommand. Instance is null until Rhino constructs it.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceMoveNodesCommand : Command
    {
        public Guid CommandId { get; } = new Guid("dbed12ee-81b2-4436-8943-b72118ac5619");

        public ForceMoveNodesCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static ForceMoveNodesCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_force_move_nodes";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same as IgsCommand, with its own Guid and command name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormUpdateFromForceCommand : Command
    {
        public Guid CommandId { get; } = new Guid("a003edae-8451-44fb-809c-f7a22e00fd64");

        public FormUpdateFromForceCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormUpdateFromForceCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_update_from_force";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Follows IgsCommand. The name typed on the command line is the only user-facing difference.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceMoveCommand : Command
    {
        public Guid CommandId { get; } = new Guid("9a9ba83e-1cbd-43d4-bed4-62ccd1b7ee14");

        public ForceMoveCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static ForceMoveCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_force_move";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same shape as IgsCommand. Its CommandId must not match any other command's.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceScaleCommand : Command
    {
        public Guid CommandId { get; } = new Guid("42309902-8c76-4278-9823-f78640352e35");

        public ForceScaleCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static ForceScaleCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_force_scale";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Identical to IgsCommand apart from its Guid and command name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceSelectAnchorCommand : Command
    {
        public Guid CommandId { get; } = new Guid("2d3fba16-e51b-4951-bd08-d0e801f1afe5");

        public ForceSelectAnchorCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static ForceSelectAnchorCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_force_select_anchor";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same pattern as IgsCommand, including the Initialize call before RunCode.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ForceSelectFixedCommand : Command
    {
        public Guid CommandId { get; } = new Guid("0d1fc5f6-bd02-4a9e-97a5-887b0fa7a178");

        public ForceSelectFixedCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static ForceSelectFixedCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_force_select_fixed";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Built like IgsCommand. Only CommandId and the name differ.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormAssignForcesCommand : Command
    {
        public Guid CommandId { get; } = new Guid("f3958757-8603-4d59-b4b7-dbd1444a05d3");

        public FormAssignForcesCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormAssignForcesCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_assign_forces";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same as IgsCommand. Whatever RunCode returns is what this command reports.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormComputeLoadpathCommand : Command
    {
        public Guid CommandId { get; } = new Guid("f4218054-1037-4f5b-8c39-e67088b64bca");

        public FormComputeLoadpathCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormComputeLoadpathCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_compute_loadpath";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Follows IgsCommand, with its own Guid and name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsEdgesCommand : Command
    {
        public Guid CommandId { get; } = new Guid("799defc3-eb24-4b39-9364-810a1bf1f66b");

        public FormConstraintsEdgesCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormConstraintsEdgesCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_constraints_edges";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same shape as IgsCommand. Its Guid must stay unique among these commands.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsDefaultCommand : Command
    {
        public Guid CommandId { get; } = new Guid("efc106d6-72ac-464c-8f3b-56d6f4f02cf3");

        public FormConstraintsDefaultCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormConstraintsDefaultCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_constraints_default";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Identical in structure to IgsCommand.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormLoadsCommand : Command
    {
        public Guid CommandId { get; } = new Guid("a21d0611-2baa-45d0-b982-982063c04a05");

        public FormLoadsCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormLoadsCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_loads";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same pattern as IgsCommand. Only the id and name differ.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormMoveCommand : Command
    {
        public Guid CommandId { get; } = new Guid("af6cf2e9-8dc7-441e-a4cb-db5a2a7d9bcb");

        public FormMoveCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormMoveCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_move";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Built like IgsCommand, with its own CommandId and name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormUpdateFromQindCommand : Command
    {
        public Guid CommandId { get; } = new Guid("8bd2bed8-84ad-4864-a2d6-1d0131e6c44d");

        public FormUpdateFromQindCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormUpdateFromQindCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_update_from_qind";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same as IgsCommand. It carries the ScriptRunner style like the rest.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormCommand : Command
    {
        public Guid CommandId { get; } = new Guid("eb6f2297-a8f4-404e-bec2-d0d1e003b003");

        public FormCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Follows IgsCommand. Initialize runs before RunCode here as well.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class SceneRedrawCommand : Command
    {
        public Guid CommandId { get; } = new Guid("5cfc9693-1c1b-4c3a-b709-8e6f2952a006");

        public SceneRedrawCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static SceneRedrawCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_scene_redraw";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same shape as IgsCommand, differing only in Guid and name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class SessionOpenCommand : Command
    {
        public Guid CommandId { get; } = new Guid("449305f9-fc45-4537-80ac-cbb1cbf9321e");

        public SessionOpenCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static SessionOpenCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_session_open";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same pattern as IgsCommand. Its Guid must differ from every other command's.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class SessionRedoCommand : Command
    {
        public Guid CommandId { get; } = new Guid("4905cf0e-f801-4bc0-a96f-3e54e28054ec");

        public SessionRedoCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static SessionRedoCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_session_redo";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Identical to IgsCommand except for CommandId and the command name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class SessionSaveCommand : Command
    {
        public Guid CommandId { get; } = new Guid("4aa05fe8-5b36-49c2-938e-a5d6d2f13360");

        public SessionSaveCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static SessionSaveCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_session_save";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Built like IgsCommand. Instance is set only once Rhino constructs it.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class SessionUndoCommand : Command
    {
        public Guid CommandId { get; } = new Guid("8df6cbdf-5fa2-4430-8a95-e77359ec888e");

        public SessionUndoCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static SessionUndoCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_session_undo";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same as IgsCommand, with its own Guid and name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class SettingsCommand : Command
    {
        public Guid CommandId { get; } = new Guid("72791bb4-9a35-4da2-a118-6e96b2c9b2ef");

        public SettingsCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static SettingsCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_settings";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Follows IgsCommand. The id passed to RunCode is unique to this command.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormConstraintsVerticesCommand : Command
    {
        public Guid CommandId { get; } = new Guid("d4a01125-73f4-4540-8027-876969d566c7");

        public FormConstraintsVerticesCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormConstraintsVerticesCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_constraints_vertices";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same shape as IgsCommand. Only CommandId and the name set it apart.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class UpdateBothCommand : Command
    {
        public Guid CommandId { get; } = new Guid("c3a15e0c-1156-42e4-941f-68862182731c");

        public UpdateBothCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static UpdateBothCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_update_both";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Same pattern as IgsCommand, with its own Guid and command name.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FormAttributesCommand : Command
    {
        public Guid CommandId { get; } = new Guid("6894f5c1-6822-449c-ac0b-7139d2cca021");

        public FormAttributesCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static FormAttributesCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_form_attributes";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }

    /// <summary>
    /// Built like IgsCommand. The add-in is started before its scripted action runs.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class CheckAnglesCommand : Command
    {
        public Guid CommandId { get; } = new Guid("d9f7c9de-52ab-4475-b828-5b01ed529c17");

        public CheckAnglesCommand()
        {
            Instance = this;
        }

        ///<summary>The command instance.</summary>
        public static CheckAnglesCommand Instance { get; private set; }

        ///<returns>The command name as it appears on the Rhino command line.</returns>
        public override string EnglishName => "IGS_check_angles";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
