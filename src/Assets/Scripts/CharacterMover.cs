/*
 * Drives the player from FixedUpdate. It reads raw axis input to move the rigidbody, turns the
 * player toward the floor point under the mouse, sets the walking animation flag, and fires
 * bullets at a limited rate while the mouse button is held. All of this stops once the
 * PlayerHealth on the same object reports death.
 */
using UnityEngine;

public class CharacterMover : MonoBehaviour
{
    public float speed = 8f;

    private Rigidbody rb;

    private Animator anim;

    private bool walking;

    private AudioSource source;
        
    public AudioClip ShootSound;

    private PlayerHealth playerHealth;

    /// <summary>
    /// Minus eight in two's complement has only bits 0 to 2 clear, so the raycast hits layers 3 and
    /// above.
    /// </summary>
    public int floorMask = - (1 << 3);

    private float nextTimeToFire;

    public float shootSpeed;

    public GameObject bullet;

    public Transform gunEnd;

	// Use this for initialization
	void Start ()
	{
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
       playerHealth = GetComponent<PlayerHealth>();
    }

    void FixedUpdate()
    {
        if (!playerHealth.isDead)
        {
            float h = Input.GetAxisRaw("Horizontal");
            float v = Input.GetAxisRaw("Vertical");
            Move(h, v);
            Turn();
            Animation(h, v);
            if (Input.GetMouseButton(0) && Time.time >= nextTimeToFire)
            {
                // This limits the fire rate: with shootSpeed 4, the next shot is allowed 0.25
                // seconds later.
                nextTimeToFire = Time.time + 1f / shootSpeed;
                Instantiate(bullet, gunEnd.position, gunEnd.rotation);
                source.clip = ShootSound;
                source.Play();
            }
        }
    }

    void Move(float h, float v)
    {
        Vector3 movement = new Vector3(-h, 0, -v);
        // Normalizing keeps diagonals at the same speed. Inside FixedUpdate, Time.deltaTime is the
        // fixed step, so speed 8 at 0.02 s moves 0.16 units.
        movement = movement.normalized * Time.deltaTime * speed;
        rb.MovePosition(transform.position - movement);
        rb.velocity = Vector3.zero;
    }

    void Turn()
    {
        Ray cameraRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit floorHit;

        if (Physics.Raycast(cameraRay, out floorHit, Mathf.Infinity, floorMask))
        {
            Vector3 playerToMouse = floorHit.point - transform.position;
            playerToMouse.y = 0f;

            Quaternion newRotation = Quaternion.LookRotation(playerToMouse);
            rb.MoveRotation(newRotation);
        }
    }

    void Animation(float h, float v)
    {
        walking = h != 0f || v != 0f;
        anim.SetBool("IsWalking", walking);
    }
}
