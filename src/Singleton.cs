/// <summary>
/// Base of the plain classes that exist once (GlobalData, Storage, DerbyHSP, ...). The instance is
/// made on first use; GetInstance is used like Inst and makes it too.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T s_instance = null;

	public static T Inst
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new T();
			}

			return s_instance;
		}
	}

	public static T GetInstance()
	{
		return Inst;
	}
}
