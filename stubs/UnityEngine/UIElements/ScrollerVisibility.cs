// Stand-in for Unity's ScrollerVisibility.
namespace UnityEngine.UIElements;
public enum ScrollerVisibility { Auto, AlwaysVisible, Hidden }
