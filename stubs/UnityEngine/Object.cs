// Stand-in for the Unity engine: objects, components and transforms, without a hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static implicit operator bool (Object exists) {
			return exists != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		public Transform transform = new Transform();
		private List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
		}

		public virtual void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Transform sits outside the list here, so GetComponent(typeof(Transform)) gives null,
		/// unlike Unity, where each GameObject has one.
		/// </summary>
		public virtual Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public virtual T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = new Quaternion { w = 1 };

		// There are no parents, so the world scale is the local one.
		public Vector3 lossyScale {
			get { return localScale; }
		}
	}
}
