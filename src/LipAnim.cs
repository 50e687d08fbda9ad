/*
 * Plays a two-second smile by setting Smile and clearing it from a coroutine; isPlaying makes
 * calls during those two seconds do nothing.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animator))]
public class LipAnim: MonoBehaviour {

	private Animator animator;

	private bool isPlaying;

	void Awake()
	{
		animator = GetComponent<Animator>();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayLipAnim()
	{
		if (!isPlaying) {
			isPlaying = true;
			animator.SetBool ("Smile", true);
			StartCoroutine (StopLipAnim (2.0f));
		}
	}

	IEnumerator StopLipAnim(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		isPlaying = false;
		animator.SetBool ("Smile", false);
	}

}
