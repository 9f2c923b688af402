using UnityEngine;

/// <summary>
/// A timed action on a GameObject; nothing moves before runAction().
/// </summary>
public class CAction : MonoBehaviour
{
	#region protected variables
	protected GameObject mTarget;
	protected float mDuration;
	#endregion

	#region private variables
	float mElapsed;
	bool mbRunning;
	bool mbDone;
	#endregion

	public bool IsDone
	{
		get { return mbDone; }
	}

	public virtual void runAction()
	{
		mElapsed = 0;
		mbRunning = true;
	}

	void Update()
	{
		if(!mbRunning)
			return;
		mElapsed += Time.deltaTime;
		OnProgress(mElapsed >= mDuration ? 1 : mElapsed / mDuration);
		if(mElapsed >= mDuration)
		{
			mbRunning = false;
			mbDone = true;
		}
	}

	/// <summary>
	/// progress goes from 0 to 1 over the duration.
	/// </summary>
	protected virtual void OnProgress(float progress)
	{
	}
}

/// <summary>
/// Tweens the target's x and y scale to the given values.
/// </summary>
public class CScaleTo : CAction
{
	Vector2 mStartScale;
	Vector2 mEndScale;

	public void actionWith(GameObject target, Vector2 scale, float duration)
	{
		mTarget = target;
		mEndScale = scale;
		mDuration = duration;
	}

	public override void runAction()
	{
		mStartScale = new Vector2(mTarget.transform.localScale.x, mTarget.transform.localScale.y);
		base.runAction();
	}

	protected override void OnProgress(float progress)
	{
		mTarget.transform.localScale = new Vector3(mStartScale.x + (mEndScale.x - mStartScale.x) * progress,
		                                           mStartScale.y + (mEndScale.y - mStartScale.y) * progress,
		                                           mTarget.transform.localScale.z);
	}
}

public class CDelayTime : CAction
{
	public void actionWithDuration(float duration)
	{
		mDuration = duration;
	}
}

/// <summary>
/// Runs its actions one after another.
/// </summary>
public class CSequence : CAction
{
	CAction[] mActions;
	int mIndex;

	public void actionWithActions(CAction[] actions)
	{
		mActions = actions;
	}

	public override void runAction()
	{
		mIndex = 0;
		mActions[0].runAction();
	}

	void Update()
	{
		if(mIndex >= mActions.Length || !mActions[mIndex].IsDone)
			return;
		mIndex++;
		if(mIndex < mActions.Length)
			mActions[mIndex].runAction();
	}
}
