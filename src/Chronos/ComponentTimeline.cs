/*
 * Abstract base for classes that tie one component of type T to a Timeline. Subclasses override
 * the empty Start, Update, FixedUpdate and property hooks, and Cache keeps the component and
 * copies its properties.
 */
using UnityEngine;

namespace Chronos
{
	public abstract class ComponentTimeline<T> : IComponentTimeline where T : Component
	{
		public ComponentTimeline(Timeline timeline)
		{
			this.timeline = timeline;
		}

		Component IComponentTimeline.component { get { return component; } }

		protected Timeline timeline { get; private set; }

		public T component { get; protected set; }

		public virtual void Start() {}
		public virtual void Update() {}
		public virtual void FixedUpdate() {}
		
		public virtual void CopyProperties(T source) {}
		public virtual void AdjustProperties(float timeScale) {}

		public bool Cache(T source)
		{
			// Properties are copied only when a non-null source arrives while nothing is cached;
			// caching null clears the component, so the next non-null source is copied again.
			if (component == null && source != null)
			{
				CopyProperties(source);
			}

			component = source;

			return source != null;
		}
	}
}
