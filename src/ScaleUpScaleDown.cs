/*
 * After delayTime seconds, pulses the object's x and y scale between MinValue and MaxValue,
 * growing at upSpeed and shrinking at downSpeed; z is left as it is. The coroutine only sets the
 * first target and arms the loop, and FixedUpdate does all the stepping.
 */
using UnityEngine;
using System.Collections;

public class ScaleUpScaleDown : MonoBehaviour {

	public float upSpeed=0.1f;
	public float downSpeed =0.1f;
	public Vector3 MaxValue;
	public Vector3 MinValue;

	public Vector3 targetValue;
	float speed;
	public float delayTime;

	bool _isActionGoing;

	void Start()
	{
		speed = upSpeed;
		StartCoroutine(StartAction());
	}

	void FixedUpdate()
	{ 
		if(_isActionGoing)
		{
			transform.localScale = new Vector3(Mathf.MoveTowards(transform.localScale.x, targetValue.x, speed * Time.deltaTime),
			                                   Mathf.MoveTowards(transform.localScale.y, targetValue.y, speed * Time.deltaTime),
			                                   transform.localScale.z);

			// Arrival is judged on x alone; MoveTowards lands exactly on the target, so the
			// equality test holds.
			if(transform.localScale.x == targetValue.x)
			{
				if(targetValue.x == MaxValue.x)
				{
					targetValue =MinValue;
					speed = downSpeed;
				}
				else
				{
					targetValue =MaxValue;
					speed = upSpeed;
				}
			}
		}
	}

	IEnumerator StartAction()
	{
		yield return new WaitForSeconds(delayTime);
		targetValue =MaxValue;
		_isActionGoing=true;
	}
}
