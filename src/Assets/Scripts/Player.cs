/*
 * Drives the runner. Space or a new touch plays the jump animation and pushes the body up, with at
 * most five jumps until it falls below y -2.4, where the count resets. Above y 0.5 an extra
 * downward force pulls it back. Hitting a Spike-tagged collider destroys it and spawns the dead
 * object, which ends the run.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Rigidbody2D rgb;
    public Animator animator;
    public GameObject dead;
    private float touchYstart;
    private float touchYend;
    Touch touch;
    private int actualScore;
    
    private int jumpHeight = 800;
    private int numberJump;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && numberJump < 5)
        {

            animator.Play("PlayerJumping");
            numberJump++;
            jump();

        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began && numberJump < 5)
            {
                animator.Play("PlayerJumping");
                numberJump++;
                jump();
            }
        }

        if (transform.position.y < -2.4f)
        {
            animator.Play("PlayerRunning");
            numberJump = 0;
        }

        if (transform.position.y > 0.5f)
        {
            rgb.AddForce(new Vector2(0f, -40f), ForceMode2D.Force);
        }

        // Written every frame while the player exists, so GameEnded can only stay 1 once this
        // object is gone.
        PlayerPrefs.SetInt("GameEnded", 0);
    }

    private void jump()
    {
        rgb.AddForce(new Vector2(0f, jumpHeight), ForceMode2D.Force);
    }

     private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.tag == "Spike")
        {
            Destroy(gameObject);
            Instantiate(dead, new Vector3(transform.position.x, transform.position.y, -2f), Quaternion.identity);
        }
    }
}
