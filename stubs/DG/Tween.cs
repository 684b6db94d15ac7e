// Stand-in for DOTween's DG.Tweening.Tween.
namespace DG.Tweening;
public class Tween { }
