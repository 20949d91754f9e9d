using UnityEngine;

public static class Hierarchy {
	/// <summary>
	/// The T on the object tagged with T's class name; null when no object has that tag.
	/// </summary>
	public static T GetComponentWithTag<T>() where T : Component {
		GameObject obj = GameObject.FindWithTag(typeof(T).Name);

		if(obj == null) {
			return null;
		}

		return obj.GetComponent<T>();
	}
}
