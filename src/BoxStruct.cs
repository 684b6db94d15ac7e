/// <summary>
/// Holds a value in a class, so every reference shares one copy.
/// </summary>
public class BoxStruct<T>
{
	public T v;

	public BoxStruct(T v)
	{
		this.v = v;
	}
}
