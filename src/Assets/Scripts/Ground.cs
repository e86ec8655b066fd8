using UnityEngine;

public class Ground : MonoBehaviour
{
    public float moveSpeed;
    private int gameEnded;
    private int actualScore;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scrolling stops once the run has ended.
        gameEnded = PlayerPrefs.GetInt("GameEnded");
        if (gameEnded == 0)
        {
            transform.Translate(new Vector3(moveSpeed, 0f, 0f));
        }

        // Pieces past x = -20 are destroyed so spawned ground does not pile up.
        if (transform.position.x < -20f)
        {
            Destroy(gameObject);
        }
    }
}
