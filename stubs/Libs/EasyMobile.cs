// Stand-in for the EasyMobile library: the namespace only, so that `using EasyMobile;` compiles; nothing from it is called.
namespace EasyMobile {
	internal static class NamespaceMarker {
	}
}
