// Stand-in for DOTween (DG.Tweening): the scripts only import the namespace, so it is empty.
// It is compiled into the game's own assembly, where an empty namespace is visible.
namespace DG.Tweening
{
}
