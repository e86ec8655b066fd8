using UnityEngine;

public class Replay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        // The scene load happens after this frame, so the lines below still run; timeScale was
        // frozen by Dead.
        Application.LoadLevel("Game");
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("GameEnded", 0);
        // Tells Starter to delay its movement in the new run.
        PlayerPrefs.SetInt("Restarted", 1);
        Destroy(gameObject);
    }
}
