// Stand-in for Unity's Button.
namespace UnityEngine.UIElements;
public class Button : TextElement { }
