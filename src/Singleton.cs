using UnityEngine;

/// <summary>
/// One instance of T per run, made on first use on a new GameObject named after T and kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance {
		get {
			if(instance==null){
				GameObject obj=new GameObject(typeof(T).Name);
				instance=obj.AddComponent<T>();
				DontDestroyOnLoad(obj);
			}
			return instance;
		}
	}
}
