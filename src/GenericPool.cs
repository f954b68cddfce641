using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of copies of a template object: a taken copy is activated, a released one deactivated
/// and kept for reuse. Copies are made under the given parent.
/// </summary>
public class GenericPool<T> where T : Component
{
	private readonly GameObject _template;
	private readonly Transform _parent;
	private readonly List<T> _free = new List<T>();
	private readonly List<T> _active = new List<T>();

	public GenericPool(GameObject template) : this(template, 0, null)
	{
	}

	public GenericPool(GameObject template, int count) : this(template, count, null)
	{
	}

	public GenericPool(GameObject template, int count, Transform parent)
	{
		_template = template;
		_parent = parent;
		for (int i = 0; i < count; i++)
		{
			T obj = Create();
			obj.gameObject.SetActive(false);
			_free.Add(obj);
		}
	}

	public T GetObjectFromPool()
	{
		T obj = null;
		// Copies destroyed from outside (e.g. with their scene) are dropped.
		while (obj == null && _free.Count > 0)
		{
			obj = _free[_free.Count - 1];
			_free.RemoveAt(_free.Count - 1);
		}

		if (obj == null)
		{
			obj = Create();
		}

		_active.Add(obj);
		obj.gameObject.SetActive(true);
		return obj;
	}

	public void ReleaseObject(T obj)
	{
		_active.Remove(obj);
		if (obj == null || _free.Contains(obj))
		{
			return;
		}

		_free.Add(obj);
		obj.gameObject.SetActive(false);
	}

	public void ReleaseAllObjects()
	{
		GetAllActiveObjects().ForEach(ReleaseObject);
	}

	public bool IsObjectExistInPool(T obj)
	{
		return _active.Contains(obj);
	}

	public int ActiveObjectsCount()
	{
		return _active.Count;
	}

	/// <summary>
	/// A copy of the list, so callers may release while they walk it.
	/// </summary>
	public List<T> GetAllActiveObjects()
	{
		return new List<T>(_active);
	}

	private T Create()
	{
		GameObject obj = Object.Instantiate(_template);
		if (_parent != null)
		{
			obj.transform.SetParent(_parent, false);
		}

		return obj.GetComponent<T>();
	}
}
