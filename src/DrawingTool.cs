/*
 * Makes this object a pointer-following brush for four hair tools. While the mouse is held it sits
 * under the pointer, and on release it is parked elsewhere. The 2D physics calls OnCollisionStay2D
 * on every step a contact lasts, and that method dispatches on HairController's current tool to
 * grow, recolour, straighten or curl the touched Hair.
 */
using UnityEngine;

public class DrawingTool : MonoBehaviour {

    void Start ()
    {

    }
    void Update ()
    {
        // Under any other tool the object stays wherever it last was.
        if(HairController.main.currentTool == HairController.Tool.HairGenerator|| HairController.main.currentTool == HairController.Tool.HairColor 
            || HairController.main.currentTool == HairController.Tool.HairCurler || HairController.main.currentTool == HairController.Tool.HairStraightner)
        {
            if (Input.GetMouseButton(0))
            {
                Vector3 tempWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(tempWorldPos.x, tempWorldPos.y, 1);
            }
            if (Input.GetMouseButtonUp(0))
            {

                // Parking it at (10,10) on release moves it off the spot where the pointer let go,
                // which ends its contacts there.
                transform.position = new Vector3(10, 10, 1);
            }
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (HairController.main.currentTool == HairController.Tool.HairGenerator)
        {
            // A target is recognised by a collider name containing Hair and must carry a Hair
            // component.
            if(collision.collider.name.Contains("Hair"))
            {
                // Runs on each physics step while contact lasts. Each call adds 0.03 to the
                // strand's y scale, so 10 steps grow it by 0.3, until the next step would pass
                // 2.0.
                collision.collider.GetComponent<Hair>().spawnHair();
            }

        }
        else if (HairController.main.currentTool == HairController.Tool.HairColor)
        {
            if (collision.collider.name.Contains("Hair"))
            {
                collision.collider.GetComponent<Hair>().makeHairColor(HairController.main.selectedColor);
            }
        }
        else if (HairController.main.currentTool == HairController.Tool.HairStraightner)
        {
            if (collision.collider.name.Contains("Hair"))
            {
                collision.collider.GetComponent<Hair>().makeHairStraight();
            }
        }
        else if (HairController.main.currentTool == HairController.Tool.HairCurler)
        {
            if (collision.collider.name.Contains("Hair"))
            {
                collision.collider.GetComponent<Hair>().makeHairCurl();
            }
        }
        else if (HairController.main.currentTool == HairController.Tool.Comb)
        {
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
    }
}
