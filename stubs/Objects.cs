// Stand-in for Unity's objects: GameObject, its components, Transform and MonoBehaviour's
// coroutines, Invoke and SendMessage. What runs them each frame is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in GetComponents<MonoBehaviour>())
				Engine.Call(behaviour, methodName, value);
		}

		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Transform parent;
		readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			var world = position;
			parent?.children.Remove(this);
			parent = newParent;
			parent?.children.Add(this);
			position = world;
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName)
		{
			var routine = new Engine.Routine { owner = this, name = methodName, steps = (IEnumerator)Engine.Call(this, methodName) };
			if (routine.steps != null && Engine.Step(routine))
				Engine.routines.Add(routine);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var routine in Engine.routines.Where(r => r.owner == this && r.name == methodName))
				routine.stopped = true;
		}

		public void Invoke(string methodName, float time) =>
			Engine.routines.Add(new Engine.Routine { owner = this, name = methodName, due = Time.now + time });

		public void CancelInvoke(string methodName) =>
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName && r.steps == null);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
