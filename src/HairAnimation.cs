/*
 * Flips the strand's sprite through a frame list while playAnim is set, taking the straight or
 * curl list from the Hair on the same object. PlayHairAnim starts a coroutine that shows one
 * frame, waits a random 0.05 to 0.1 s, and restarts itself until playAnim turns false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HairAnimation : MonoBehaviour {

    public List<Sprite> animationSpritesForStraight = new List<Sprite>();
    public List<Sprite> animationSpritesForCurl = new List<Sprite>();

    public bool playAnim;

    public float minAngle = 10;
    public float maxAngle = -10;

    SpriteRenderer thisRenderer;
    int counter;
    const int maxCounter=8;
	// Use this for initialization
	void Start () {
        thisRenderer = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update ()
    {
        if(playAnim)
        {
          
        }
    
    }

    public void PlayHairAnim()
    {
       StartCoroutine("Play",Random.Range(0.05f,0.1f));
    }
    IEnumerator Play(float waitTime)
    {
       if(GetComponent<Hair>().isStraightHair)
        {
            thisRenderer.sprite = animationSpritesForStraight[counter];
        }
       else
        {
            thisRenderer.sprite = animationSpritesForCurl[counter];
        }
        // counter wraps at maxCounter (8), so it reads indexes 0 to 7 of either list, and it
        // carries over when the style switches mid-animation.
        counter++;
        if (counter >= maxCounter)
        {
            counter = 0;
        }
        yield return new WaitForSeconds(waitTime);
        if (playAnim)
        {
            StartCoroutine("Play", Random.Range(0.05f, 0.1f));
        }
    }
}
