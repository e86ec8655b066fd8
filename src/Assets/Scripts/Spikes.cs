using UnityEngine;

public class Spikes : MonoBehaviour
{
    private int actualScore;
    private int gameEnded;
    // Start is called before the first frame update
    void Start()
    {

    
    }

    // Update is called once per frame
    void Update()
    {

       
        gameEnded = PlayerPrefs.GetInt("GameEnded");
        // Lifts the spike 0.17 per frame while x is between 0.5 and 1.
        if (transform.position.x < 1)
        {
            if (transform.position.x > 0.5)
            {
                transform.Translate(new Vector3(0f,0.17f,0f));
            }
        }


        // Keeps time frozen while the run is over.
        if (gameEnded == 1)
        {
            Time.timeScale = 0f;
        }
    }
}
