/// <summary>
/// Kinds of connection point; Input is the only one.
/// </summary>
public enum ConnectionPointType
{
	Input
}
