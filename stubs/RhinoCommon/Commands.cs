// Stand-in for RhinoCommon's Rhino.Commands: the command base class and its enums.
using System;

namespace Rhino.Commands
{
    /// <summary>
    /// Only four members here; RhinoCommon's Result also has UnknownCommand and others.
    /// </summary>
    public enum Result { Success, Cancel, Nothing, Failure }

    public enum RunMode { Interactive, Scripted }

    [Flags]
    public enum Style { None = 0, ScriptRunner = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandStyleAttribute : Attribute
    {
        public CommandStyleAttribute(Style styles) => Styles = styles;

        public Style Styles { get; }
    }

    public abstract class Command
    {
        public abstract string EnglishName { get; }

        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

        internal Result Execute(RhinoDoc doc, RunMode mode) => RunCommand(doc, mode);
    }
}
