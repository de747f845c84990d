/// <summary>
/// A pair of coordinates.
/// </summary>
public class Point<T>
{
	public T _x;
	public T _y;

	public Point(T x, T y)
	{
		_x = x;
		_y = y;
	}
}
