// Stand-in for the DOTween tweening library, which no registry serves. Three scripts import its
// namespace and call nothing in it; the one internal type only makes the namespace exist in the
// compiled stand-in.
namespace DG.Tweening
{
    internal static class Namespace { }
}
