// Stand-in for Unity's EventCallback.
namespace UnityEngine.UIElements;
public delegate void EventCallback<TEvent>(TEvent evt);
