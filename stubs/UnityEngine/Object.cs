// Stand-in for Unity's Object.
namespace UnityEngine;
public class Object
{
	internal bool destroyed;
	public virtual string name { get; set; }
	public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
	public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override bool Equals(object o) => o is Object b ? this == b : o is null && !this;
	public override int GetHashCode() => base.GetHashCode();
	/// <summary>
	/// Destruction and OnDestroy happen at once here, unlike Unity, which delays destruction until
	/// the end of the current frame.
	/// </summary>
	public static void Destroy(Object o)
	{
		if (o is GameObject g) g.destroy();
		else if (o is Component c && !c.destroyed && c.gameObject.components.Remove(c)) { EngineLoop.call(c, "OnDestroy"); c.destroyed = true; }
	}
	public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? ((Component)o).gameObject).keep = true;
	static IEnumerable<T> find<T>() where T : class => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
	public static T FindObjectOfType<T>() where T : class => find<T>().FirstOrDefault();
	public static T FindFirstObjectByType<T>() where T : class => find<T>().FirstOrDefault();
	public static T[] FindObjectsOfType<T>() where T : class => find<T>().ToArray();
}
