// Stand-in for Unity's UIDocument.
namespace UnityEngine.UIElements;
public class UIDocument : MonoBehaviour
{
	VisualElement root;
	public PanelSettings panelSettings;
	public float sortingOrder;
	public VisualElement rootVisualElement => root ??= new VisualElement { name = gameObject.name };
}
