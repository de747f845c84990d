// Part of the replacement for the NGUI toolkit: EventDelegate, a call stored as target + method name (as the inspector stores it), run by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	/// <summary>One argument of the call: the object given to the method, or the value of its field or property that field names.</summary>
	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
		public Type expectedType = typeof(void);

		/// <summary>Read when the delegate runs: obj's member named by field (a property first), else obj itself.</summary>
		public object value
		{
			get
			{
				if (obj == null || string.IsNullOrEmpty(this.field)) return obj;
				PropertyInfo prop = obj.GetType().GetProperty(this.field);
				if (prop != null) return prop.GetValue(obj, null);
				FieldInfo info = obj.GetType().GetField(this.field);
				return info != null ? info.GetValue(obj) : obj;
			}
		}
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;

	public EventDelegate() { }

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		Set(target, methodName);
	}

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { mTarget = value; mParameters = null; }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { mMethodName = value; mParameters = null; }
	}

	/// <summary>One slot per parameter of the named method (as the inspector shows them); null when the method is not found.</summary>
	public Parameter[] parameters
	{
		get
		{
			if (mParameters == null)
			{
				MethodInfo method = FindMethod();
				if (method != null)
				{
					ParameterInfo[] infos = method.GetParameters();
					mParameters = new Parameter[infos.Length];
					for (int i = 0; i < infos.Length; ++i)
						mParameters[i] = new Parameter { expectedType = infos[i].ParameterType };
				}
			}
			return mParameters;
		}
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		mParameters = null;
	}

	MethodInfo FindMethod()
	{
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return null;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type type = mTarget.GetType(); type != null; type = type.BaseType)
		{
			foreach (MethodInfo m in type.GetMethods(flags))
				if (m.Name == mMethodName) return m;
		}
		return null;
	}

	/// <summary>Calls the method on the target; false when there is nothing to call.</summary>
	public bool Execute()
	{
		MethodInfo method = FindMethod();
		if (method == null) return false;

		ParameterInfo[] infos = method.GetParameters();
		object[] args = new object[infos.Length];
		Parameter[] given = parameters;
		for (int i = 0; i < infos.Length; ++i)
		{
			object value = (given != null && i < given.Length && given[i] != null) ? given[i].value : null;
			if (value is UnityEngine.Object uo && uo == null) value = null;
			if (value == null && infos[i].ParameterType.IsValueType) value = Activator.CreateInstance(infos[i].ParameterType);
			args[i] = value;
		}
		try
		{
			method.Invoke(mTarget, args);
		}
		catch (TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	/// <summary>Runs every delegate of the list, in order.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null) del.Execute();
			// the list may change while it runs (a handler clearing or refilling it)
			if (i < list.Count && list[i] == del) ++i;
			else if (i >= list.Count) break;
		}
	}
}
