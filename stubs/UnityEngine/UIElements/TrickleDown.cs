// Stand-in for Unity's TrickleDown.
namespace UnityEngine.UIElements;
public enum TrickleDown { NoTrickleDown, TrickleDown }
