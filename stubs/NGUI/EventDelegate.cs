// Stand-in for NGUI's EventDelegate: a call to a parameterless method, kept in the lists that widgets run.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[NonSerialized] Callback mCallback;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCallback = call;
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mMethodName; } }

	Callback Get()
	{
		for (Type t = (object)mTarget != null ? mTarget.GetType() : null; mCallback == null && t != null; t = t.BaseType)
		{
			// Only parameterless methods that return void are found here, while NGUI's
			// EventDelegate also binds methods that take parameters.
			MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null && m.ReturnType == typeof(void))
				mCallback = (Callback)m.CreateDelegate(typeof(Callback), mTarget);
		}
		return mCallback;
	}

	public bool Execute()
	{
		if (Get() == null || ((object)mTarget != null && mTarget == null))
			return false;
		mCallback();
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToArray())
			if (list.Contains(d))
				d.Execute();
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = list.Find(e => e.Get() == callback);
		if (d == null)
			list.Add(d = new EventDelegate(callback));
		return d;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (!list.Contains(ev))
			list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		return list.RemoveAll(e => e.Get() == callback) > 0;
	}
}
