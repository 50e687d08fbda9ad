/*
 * Drives the eye Animator through three bools, BlinkAnim, Surprise and DrierBlink, and each Play
 * method clears the other two before setting its own. isPlaying is set by the drier and surprise
 * animations and blocks any new Play call while either runs. A blink checks isPlaying but never
 * sets it. Surprise clears itself after 3 s from a coroutine, while the drier state stays on until
 * StopDrierAnim.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animator))]
public class EyeAnim: MonoBehaviour {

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

	public void PlayDrierAnim()
	{
		if (!isPlaying) {
			isPlaying = true;
			animator.SetBool ("BlinkAnim", false);
			animator.SetBool ("Surprise", false);
			animator.SetBool ("DrierBlink", true);
		}
	}

	public void StopDrierAnim()
	{
		// Also cancels a running surprise, with its timer, and releases isPlaying.
		StopAllCoroutines();
		isPlaying = false;
		animator.SetBool ("BlinkAnim", false);
		animator.SetBool ("DrierBlink", false);
		animator.SetBool ("Surprise", false);
	}

	public void PlayBlinkEyeAnim()
	{
		if (!isPlaying) {
			animator.SetBool ("DrierBlink", false);
			animator.SetBool ("Surprise", false);
			animator.SetBool ("BlinkAnim", true);
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo (0);
			// normalizedTime is read from the layer-0 state active at this moment and counts its
			// loops, so a value of 0.5 gives a 0.005 s wait before BlinkAnim is cleared.
			StartCoroutine (StopBlinkEyeAnim (stateInfo.normalizedTime / 100));
		}
	}

	IEnumerator StopBlinkEyeAnim(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		animator.SetBool ("BlinkAnim", false);
	}

	public void PlaySurpriseAnim()
	{
		if (!isPlaying) {
			isPlaying = true;
			animator.SetBool ("DrierBlink", false);
			animator.SetBool ("BlinkAnim", false);
			animator.SetBool ("Surprise", true);
			StartCoroutine (StopSurpriseAnim (3.0f));
		}
	}

	IEnumerator StopSurpriseAnim(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		isPlaying = false;
		animator.SetBool ("Surprise", false);
	}
}
