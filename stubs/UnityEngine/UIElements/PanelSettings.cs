// Stand-in for Unity's PanelSettings.
namespace UnityEngine.UIElements;
public class PanelSettings : Object { }
