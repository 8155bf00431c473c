// Stand-in for UnityEngine.Events (UnityEvent, UnityAction) and UnityEngine.Assertions (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	/// <summary>Runtime listeners only (the persistent ones lived in the missing scenes); invoked in the order added.</summary>
	[Serializable]
	public abstract class UnityEventBase
	{
		internal readonly List<Delegate> listeners = new List<Delegate>();
		protected void Add(Delegate d) { if (d != null) listeners.Add(d); }
		protected void Remove(Delegate d) { int i = listeners.LastIndexOf(d); if (i >= 0) listeners.RemoveAt(i); }
		public void RemoveAllListeners() => listeners.Clear();
		protected void Each<T>(Action<T> call) where T : Delegate { foreach (Delegate d in listeners.ToArray()) call((T)d); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) => Add(call);
		public void RemoveListener(UnityAction call) => Remove(call);
		public void Invoke() => Each<UnityAction>(a => a());
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0) => Each<UnityAction<T0>>(a => a(arg0));
	}
}

// A namespace the game imports and calls nothing in; declared so that those `using` lines resolve.
namespace UnityEngine.Assertions { public static class Assert { } }
