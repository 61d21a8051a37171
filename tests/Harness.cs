// The tests' host: each test starts from an empty scene, fresh PlayerPrefs and clock, and the
// game's static fields as they were before the first test.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	static readonly List<(FieldInfo field, object value)> statics = typeof(Mission_Stuff).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsGenericTypeDefinition)
		.Select(f => (f, Copy(f.GetValue(null)))).ToList();

	static object Copy(object v) { return v is Array a ? a.Clone() : v; }

	protected Scene()
	{
		Host.Reset();
		foreach (var (field, value) in statics) field.SetValue(null, Copy(value));
	}

	// A new object of the scene with one component; the host sets its fields before it wakes.
	protected static T Add<T>(string name = null, GameObject parent = null) where T : Component
	{
		var go = new GameObject(name ?? typeof(T).Name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}
}
