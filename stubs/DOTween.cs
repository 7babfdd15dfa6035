// Stand-in for the DOTween plug-in: src/ only names the namespace, so it holds nothing that src/ uses
// (one internal marker, since a namespace with no type isn't kept in an assembly).
namespace DG.Tweening
{
	internal static class NamespaceMarker { }
}
