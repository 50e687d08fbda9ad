/*
 * Animates a cut hair piece. On Start it picks a target up to 0.1 units away on x and y and a tilt
 * of up to 15 degrees, eases toward that target, then drops moveSpeed units per frame until it is
 * below MaximumLowerPosition. There it lowers the shared piece count and destroys itself.
 */
using UnityEngine;

public class HairFall : MonoBehaviour {

	private Rigidbody2D _thisRigidbody;
	private BoxCollider2D _thisBoxCollider;

    private bool freefall;

    private float xMovement, yMovement, zAngle;

    private Vector3 NextPos;
    private Quaternion NextAngle;

    public float MaximumLowerPosition = -7.5f;

    public float moveSpeed = 0.01f;

    private float Speed = 60f;

	// Use this for initialization
	void Start () {
        freefall = false;

        addAnimEffect();
    }
	
	// Update is called once per frame
	void Update () {
		
        if (transform.position.y < MaximumLowerPosition)
        {
            HairController.main.currentHairPieceCount--;
            Destroy(gameObject);
        }
        else if(freefall)
        {
            float newPosition = transform.position.y - moveSpeed;
            transform.position = new Vector3(transform.position.x, newPosition, transform.position.z);
        }else if (!freefall)
        {
            // The factor is about 1 at 60 fps (0.0167 × 60), and Slerp clamps it to 1, so the
            // piece usually reaches NextPos in one frame; Vector3 == compares approximately.
            transform.position = Vector3.Slerp(transform.position, NextPos, Time.deltaTime*Speed);

            if (transform.position == NextPos)
            {
                freefall = true;
            }
        }
        transform.localRotation = Quaternion.Slerp(transform.localRotation, NextAngle, Time.deltaTime*Speed);
    }

    private void addAnimEffect()
    {
        freefall = false;
        xMovement = this.transform.position.x + Random.Range(-0.1f, 0.1f);
        yMovement = this.transform.position.y + Random.Range(-0.1f, 0.1f);

        NextPos = new Vector3(xMovement, yMovement, this.transform.position.z);

        zAngle = this.transform.eulerAngles.z + Random.Range(-15f, 15f);

        NextAngle = Quaternion.Euler(new Vector3(this.transform.eulerAngles.x,this.transform.eulerAngles.y,zAngle));
    }
}
