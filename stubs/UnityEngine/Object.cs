// Stand-in of Unity's engine: Object (null-like once destroyed), Instantiate, Destroy and FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.objectName : objectName; }
			set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			EngineHost.Join(clone);
			return map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, false) { tag = source.tag };
			go.selfActive = source.selfActive;
			Transform from = source.transform, to = go.transform;
			to.SetParentRaw(parent);
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			map[source] = go;
			foreach (Component c in source.components)
				map[c] = c is Transform ? to : go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			for (int i = 0; i < from.childCount; i++)
				CloneTree(from.GetChild(i).gameObject, to, map);
			return go;
		}

		// Unity's serialization: public and [SerializeField] fields of the component's own classes, references into the clone remapped.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		/// <summary>
		/// Values that are neither Unity objects, arrays nor List&lt;&gt; come back as the same
		/// reference, so a plain serializable class is shared with the original instead of copied
		/// as Unity's serializer does.
		/// </summary>
		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			return value;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				EngineHost.destroys.Add((obj, Time.time + t));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Only components are searched, so asking for GameObject finds none, where Unity
			// returns the active GameObjects.
			return EngineHost.FindComponents<T>(false);
		}
	}
}
