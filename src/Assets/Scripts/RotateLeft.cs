using UnityEngine;

public class RotateLeft : MonoBehaviour
{
    private int gameStarted;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameStarted = PlayerPrefs.GetInt("GameStarted");

        // Spins only while Switch holds GameStarted at 1, which lasts 2 seconds.
        if (gameStarted == 1)
        {
            // Turns opposite to RotateRight, 2 degrees per frame.
            this.transform.Rotate(new Vector3(0f, 0f, -2f));

        }
        
    }

    
}
