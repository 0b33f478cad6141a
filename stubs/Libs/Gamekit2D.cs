// Stand-in for the Gamekit2D kit: the namespace only, so that `using Gamekit2D;` compiles; nothing from it is called.
namespace Gamekit2D {
	internal static class NamespaceMarker {
	}
}
