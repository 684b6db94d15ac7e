// Stand-in for Unity's Label.
namespace UnityEngine.UIElements;
public class Label : TextElement { }
