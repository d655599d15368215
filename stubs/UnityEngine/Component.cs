// Stand-in for the Unity engine's Component and Behaviour: the link to the GameObject, look-ups and the enabled switch.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		/// <summary>
		/// Any string is compared as it is, while Unity reports an error when the tag is not
		/// defined in the project.
		/// </summary>
		public bool CompareTag(string tag) { return go.tag == tag; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return go.GetComponentsInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				on = value;
				if (this is MonoBehaviour b && (object)go != null && go.Live)
				{
					if (value)
						b.Wake();
					else
						b.Disable();
				}
			}
		}

		public bool isActiveAndEnabled { get { return on && !destroyed && go.Live; } }
	}
}
