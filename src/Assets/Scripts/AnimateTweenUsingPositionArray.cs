using UnityEngine;
using System;
using System.Collections;

public class AnimateTweenUsingPositionArray : MonoBehaviour {

	public Vector3[] positions;
	public float duration = 0.5f;

	public void MoveToPostion (int index, bool disableOnComplete = false, float delay = 0f, Action onComplete = null)
	{
		StartCoroutine (move (index, disableOnComplete, delay, onComplete));
	}

	IEnumerator move (int index, bool disableOnComplete, float delay, Action onComplete)
	{
		if (delay > 0f)
			yield return new WaitForSeconds (delay);
		LeanTween.moveLocal (gameObject, positions [index], duration).setOnComplete (() => {
			if (disableOnComplete)
				gameObject.SetActive (false);
			if (onComplete != null)
				onComplete ();
		});
	}
}
