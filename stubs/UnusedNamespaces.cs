// A plain stand-in for the control processor's S+ runtime, which can't be had here.
// Part 006 imports these namespaces and uses nothing in them, so they are declared empty. The
// modules' library compiles this file itself, since an empty namespace doesn't cross assemblies.
namespace Crestron.SimplSharp.CrestronIO { }
namespace Crestron.SimplSharpPro { }
namespace Amib.Threading.Internal { }
namespace SimplSharpHelperInterface { }
