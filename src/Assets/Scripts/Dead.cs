/*
 * Half a second after this object appears, the run ends: time freezes, GameEnded is set in
 * PlayerPrefs and the lose window appears. If Score flagged a new best, its marker is also shown
 * and the flag is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dead : MonoBehaviour
{
    private int newHighScore;
    public GameObject newBest;
    public GameObject LooseWindow;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(death());
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame so died() sees the flag Score sets while the run goes on.
        newHighScore = PlayerPrefs.GetInt("NewBest");

        
    }

    IEnumerator death()
    {
        yield return new WaitForSeconds(0.5f);
        died();
    }

    void died()
    {
        Time.timeScale = 0f;
        PlayerPrefs.SetInt("GameEnded", 1);
        Instantiate(LooseWindow, new Vector3(-0.5f, 0f, -2f), Quaternion.identity);
       
        if (newHighScore == 1)
        {
            Instantiate(newBest, new Vector3(-2.2f, .2f, -5f), Quaternion.identity);
            PlayerPrefs.SetInt("NewBest", 0);
        }
    }
}
