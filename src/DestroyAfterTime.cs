/*
 * Destroys its game object once _LifeTime seconds have passed since Start.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

	public float _LifeTime;

	void	Start () 
	{
		Invoke("DestroyObj", _LifeTime);
	}

	void DestroyObj()
	{
		Destroy(gameObject);
	}
}
