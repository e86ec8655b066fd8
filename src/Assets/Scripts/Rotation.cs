using UnityEngine;

public class Rotation : MonoBehaviour
{

    private int gameEnded;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameEnded = PlayerPrefs.GetInt("GameEnded");
        // Turns 3 degrees per frame until the run ends, then stays still.
        if (gameEnded == 0)
        {
           this.transform.Rotate(new Vector3(0f, 0f, -3f)); 
        }
    }
}
