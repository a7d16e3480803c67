/*
 * Slides this object along x to 8 over 10 seconds and back, forever, with a sine ease.
 */
using UnityEngine;
using DG.Tweening;

public class YakaAnimation : MonoBehaviour {

	private Transform yaka;

	// Use this for initialization
	void Start () {
		DOTween.Init(recycleAllTweeners: true, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);
		yaka = GetComponent<Transform>();
		
		yaka.DOMoveX(8, 10, false).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
		
	}
}
