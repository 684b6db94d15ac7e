// Stand-in for Unity's DisplayStyle.
namespace UnityEngine.UIElements;
public enum DisplayStyle { Flex, None }
