using UnityEngine;

/// <summary>
/// Base of the components that exist once. Inst finds the live component, or makes one on a new
/// GameObject when there is none; GetInstance finds the live one but never makes one, so it can be
/// tested in OnDestroy without making a new one during teardown.
/// Subclasses keep their own private Awake and OnDestroy, so nothing here depends on them: a
/// destroyed instance reads as null through Unity's overloaded ==, and Inst then looks again.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	protected static T s_instance = null;

	public static T Inst
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = FindObjectOfType<T>();

				if (s_instance == null)
				{
					s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}

			return s_instance;
		}
	}

	/// <summary>
	/// The live instance, or null when there is none.
	/// </summary>
	public static T GetInstance()
	{
		if (s_instance == null)
		{
			s_instance = FindObjectOfType<T>();
		}

		return s_instance;
	}
}
