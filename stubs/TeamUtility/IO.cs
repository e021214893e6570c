// Stand-in for the TeamUtility input package: src/ imports the namespace and calls none of it.
// Compiled into the game's project, since an empty namespace is not seen across assemblies.
namespace TeamUtility.IO
{
}
