// Stand-in for Unity's ScrollViewMode.
namespace UnityEngine.UIElements;
public enum ScrollViewMode { Vertical, Horizontal, VerticalAndHorizontal }
