// Stand-in for the RhinoCodePlatform.Rhino3D.UI namespace: the command files import it and use
// nothing from it, so one placeholder type makes it exist.
namespace RhinoCodePlatform.Rhino3D.UI
{
    internal static class Placeholder
    {
    }
}
