using UnityEngine;

/// <summary>
/// The one T in the scene; where there is none, a new object named after T is made to hold it.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : SingeltonBase<T>
{
	public static T Instance
	{
		get
		{
			T instance = FindObjectOfType<T>();
			return instance ? instance : new GameObject(typeof(T).Name).AddComponent<T>();
		}
	}
}
