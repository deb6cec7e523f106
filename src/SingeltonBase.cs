using UnityEngine;

/// <summary>
/// One instance of T per scene: the one already there, else a new GameObject carrying one.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if(instance == null) {
				instance = FindObjectOfType<T>();
				if(instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
