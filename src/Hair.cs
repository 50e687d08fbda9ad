/*
 * Controls one hair strand sprite from the pointer and the tool chosen in HairController. Each
 * frame, Update branches on that tool. The drier turns the strand away from the pointer and
 * animates it. The scissor shortens it at the touch point, and the razor removes it near the
 * pivot; both drop a pooled falling piece. The comb turns the strand toward the pointer.
 * DrawingTool calls the public grow, colour and style methods on contact.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Hair : MonoBehaviour {

    public int maximumHairHeight;


    int defaultHairPiece;
    public GameObject hairPiece;
    public GameObject hairPiece1;
    public GameObject hairPiece2;
    public GameObject hairPiece3;
    public GameObject hairPiece4;
    public GameObject hairPiece5;

    List<GameObject> hairPiecesList;

    [Header("Hair Properties")]
    public Sprite straightHair;
    public Sprite curlHair;
    public Color hairColor;

    public GameObject FallingHairStraight;
    public GameObject FallingHairCurl;

    float drierPrevAngle = 0;

    [HideInInspector]
    public bool isStraightHair;
    public bool canGenerateHair = true;
    [HideInInspector]
    public bool canCutHair = true;
    SpriteRenderer thisRenderer;
    BoxCollider2D thisCollider;
    /// <summary>
    /// Set only when a press begins over this strand, so a comb drag turns only the strands grabbed
    /// at press time.
    /// </summary>
    bool isRadyForComb;
    // Use this for initialization
    void Start ()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        thisCollider = GetComponent<BoxCollider2D>();

        isStraightHair = true;

        // Starts from the renderer's tint, so falling pieces copy that tint until a colour is
        // applied.
        hairColor = thisRenderer.color;
     
    }

    // Update is called once per frame
    void Update()
    {
        if (HairController.main.currentTool == HairController.Tool.HairDrier)
        {
            if (Input.GetMouseButton(0))
            {
                Vector3 tempWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // The drier acts only while the pointer is inside a fixed world rectangle: x
                // between -4 and 4, y between -2.2 and 2.3.
                if (tempWorldPos.x > -4 && tempWorldPos.x < 4 && tempWorldPos.y > -2.2f && tempWorldPos.y < 2.3f)
                {
                    // With rotation only about z, forward has no x or y, so the angle is that of
                    // the line from the pointer to the strand's pivot.
                    Vector3 tempV1 = tempWorldPos - transform.position;
                    Vector3 tempV2 = -transform.forward;

                    float tempAngle = GetAngleOfLineBetweenTwoPoints(tempV1, tempV2);
                    changeHairAngle(tempAngle);
                }
         
            }
            else if (Input.GetMouseButtonUp(0))
            {
                stopHairAnimaion();
            }
        }
        else if (HairController.main.currentTool == HairController.Tool.Scissor)
        {
            // Called on every frame under this tool, so any drier animation, eye animation and
            // sound stop.
            stopHairAnimaion();
            if (Input.GetMouseButton(0))
            {
                Vector2 tempTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                // A cut needs the press over this strand, the cooldown open, and the shared piece
                // count below maxHairPieceCount. The count rises even when the strand is hidden.
                if (GetComponent<Collider2D>().OverlapPoint(tempTouch) && canCutHair && HairController.main.currentHairPieceCount < HairController.maxHairPieceCount)
                {  
                    canCutHair = false;
                    HairController.main.currentHairPieceCount += 1;
                    if(GetComponent<SpriteRenderer>().enabled)
                    {
                        HairController.main.PlayScissorSound();
                        regenerateHair(tempTouch);
                    }
                    else
                    {
                        // A hidden strand is not cut; only the 1.1 s cooldown restarts.
                        StartCoroutine("ActivateHairCut", 1.1f);
                    }
                }
            }
        }
        else if (HairController.main.currentTool == HairController.Tool.HairRemover)
        {
            stopHairAnimaion();

            if (Input.GetMouseButton(0))
            {
                Vector2 tempTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if(tempTouch.x>-4 && tempTouch.x < 4 && tempTouch.y >-2.2f && tempTouch.y < 2.3f)
                {
                    HairController.main.PlayRazorSound();
                }
                else
                {
                    HairController.main.StopRazorSound();
                }
                if (GetComponent<Collider2D>().OverlapPoint(tempTouch) && canCutHair)
                {
                    removeHair(tempTouch);
                }
            }
            else if(Input.GetMouseButtonUp(0))
            {
                HairController.main.StopRazorSound();
            }
        }

        if (HairController.main.currentTool == HairController.Tool.Comb)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 tempTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                if (GetComponent<Collider2D>().OverlapPoint(tempTouch))
                {
                    isRadyForComb = true;
                }
            }
            if (Input.GetMouseButton(0) && isRadyForComb)
            {
                Vector3 tempWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector3 tempV1 =tempWorldPos - transform.position;
                Vector3 tempV2 = transform.forward;

                float tempAngle = GetAngleOfLineBetweenTwoPoints(tempV1,tempV2);
                useComb(tempAngle);            
            }
            if (Input.GetMouseButtonUp(0))
            {
                isRadyForComb = false;
            }          
        }
    }

    void changeHairAngle(float angle)
    {
        playHairAnimaion(transform.eulerAngles.z);
        HairController.main.PlayEyeAnim();
        HairController.main.PlayHairDryerSound();
        // The animation, eye animation and sound are requested every frame. The rotation changes
        // only when the angle differs from the last drier or comb angle.
        if (angle != drierPrevAngle)
        {
            // Subtracting 90 points the transform's up axis along the pointer-to-pivot line, away
            // from the pointer.
            transform.eulerAngles = new Vector3(0, 0, angle-90);
            drierPrevAngle = angle;
        }
    }

    void playHairAnimaion(float angle)
    {
        HairAnimation tempHairAnim = GetComponent<HairAnimation>();
        // The flag stops a second self-restarting Play chain while one is already running.
        if (!tempHairAnim.playAnim)
        {
            tempHairAnim.playAnim = true;
            tempHairAnim.PlayHairAnim();
        }
    }
    void stopHairAnimaion()
    {
        // Clearing playAnim lets the running Play coroutine end after its current wait instead of
        // restarting.
        GetComponent<HairAnimation>().playAnim = false;
        HairController.main.StopEyeAnim();
        HairController.main.StopHairDryerSound();
    }



    public void regenerateHair(Vector3 detachedPosition)
    {
        float tempFallingHairScale = transform.localScale.y;

        Vector3 tempV1 = transform.position - detachedPosition;
        Vector3 tempV2 = transform.forward;

        float tempAngle = GetAngleOfLineBetweenTwoPoints(tempV1, tempV2);

        // tempAngle is the direction from pivot to touch, so projecting tempV1 on tempAngle-180
        // gives the plain distance: a touch 1.5 units from the pivot gives 1.5.
        float theDist = (float)(tempV1.x * System.Math.Cos(System.Math.PI * (tempAngle - 180) / 180) + tempV1.y * System.Math.Sin(System.Math.PI * (tempAngle - 180) / 180));

        // For example, a distance of 1.5 over a collider height of 3 gives a y scale of 0.5; any
        // result at or below 0.12 is held at 0.12.
        float tempScaleVal = theDist / thisCollider.size.y;
        if (tempScaleVal <= 0.12f)
        {
            tempScaleVal = 0.12f;
        }
        transform.localScale = new Vector3(transform.localScale.x, tempScaleVal, 1);
        // The falling piece gets the removed length: an old scale of 1.0 minus a new 0.5 gives
        // 0.5.
        generateFallingHair(detachedPosition, tempFallingHairScale-transform.localScale.y);


        // Cutting stays closed for 1.1 s, so a held press cuts this strand at most once per 1.1 s.
        StartCoroutine("ActivateHairCut", 1.1f);
    }
    IEnumerator ActivateHairCut(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        canCutHair = true;
    }
    void generateFallingHair(Vector3 fallingHairPos,float scaleVal)
    {
       
        GameObject tempGameObj;
        if (isStraightHair)
        {
          // Pieces come from the shared ObjectPool by name, matching the strand's current straight
          // or curl style.
          tempGameObj =   ObjectPool.instance.GetObjectForType("FallingHairStraight",false);
           
        }
        else
        {
          tempGameObj=  ObjectPool.instance.GetObjectForType("FallingHairCurl", false);
        }
        // The piece is placed at the given point with z 0 and takes the strand's width, rotation
        // and stored colour.
        tempGameObj.transform.localPosition = new Vector3(fallingHairPos.x, fallingHairPos.y,0);
        tempGameObj.transform.localScale = new Vector3(transform.localScale.x, scaleVal, transform.localScale.z);
        tempGameObj.transform.eulerAngles = transform.eulerAngles;
        tempGameObj.GetComponent<SpriteRenderer>().color = hairColor;
    }

    public void removeHair(Vector3 detachedPosition)
    {
        Vector3 tempV1 = transform.position- detachedPosition;
        Vector3 tempV2 = transform.forward;

        float tempAngle = GetAngleOfLineBetweenTwoPoints(tempV1, tempV2);

        float theDist = (float)(tempV1.x * System.Math.Cos(System.Math.PI * (tempAngle - 180) / 180) + tempV1.y * System.Math.Sin(System.Math.PI * (tempAngle - 180) / 180));

        // A touch closer than 0.45 units to the pivot removes the whole strand; farther out it
        // acts like a scissor cut at that point.
        if (theDist < 0.45f)
        {
                if(GetComponent<SpriteRenderer>().enabled)
                {
                    canGenerateHair = true;
                    // The falling piece takes the strand's full length. The strand is then shrunk
                    // to 0.1, hidden and counted in NumberOfRemoveHair.
                    generateFallingHair(transform.localPosition, transform.localScale.y);

                    transform.localScale = new Vector3(transform.localScale.x, 0.1f, transform.localScale.z);
                    GetComponent<SpriteRenderer>().enabled = false;
                    HairController.main.NumberOfRemoveHair += 1;
                }            
        }
        else
        {
            if (GetComponent<SpriteRenderer>().enabled)
            {
                regenerateHair(detachedPosition);
            }
        }
    }

    public void useComb(float angle)
    {
        // Adding 90 turns the up axis toward the pointer, opposite to the drier. drierPrevAngle is
        // kept in step so the drier's change test sees this angle.
        transform.eulerAngles = new Vector3(0, 0, angle+90);
        drierPrevAngle = angle;
    }

    public void spawnHair()
    {
        Spawn();
    }

    IEnumerator CanHairGenerate(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        canGenerateHair = true;
    }
    void Spawn()
    {
        // Each call re-shows a hidden strand and grows it by 0.03. Growth is skipped once it would
        // pass 2.0; for example, 1.98 would give 2.01 and is skipped.
        float temptotalScale = transform.localScale.y + 0.03f;
        if (!GetComponent<SpriteRenderer>().enabled)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        if (temptotalScale <= 2.0f)
        {
            transform.localScale = new Vector3(transform.localScale.x, temptotalScale, transform.localScale.z);
        }
    }


    public void makeHairColor(Color color)
    {
        thisRenderer.color = color;
        hairColor = thisRenderer.color;
    }
    public void makeDefaultHairColor()
    {
        thisRenderer.color = Color.white;
        hairColor = thisRenderer.color;
    }

    public void makeHairStraight()
    {
        thisRenderer.sprite = straightHair;
        isStraightHair = true;
    }

    public void makeHairCurl()
    {
        thisRenderer.sprite = curlHair;
        isStraightHair = false;
    }
    public float GetAngleOfLineBetweenTwoPoints(Vector3 p1, Vector3 p2)
    {
        float xDiff = p2.x - p1.x;
        float yDiff = p2.y - p1.y;
        // Returns the angle of p2 - p1 in degrees, from -180 to 180. When p2 has zero x and y, the
        // result is simply the direction of -p1.
        return Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;
    }
}
