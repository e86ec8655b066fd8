/*
 * Start button. A click spawns the activated-switch object at its spot, pushes itself 10 units
 * back in z and sets GameStarted so the rotating scripts spin. Two seconds later it clears the
 * flag and loads the Game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Switch : MonoBehaviour
{
    public GameObject switchActivated;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1f;

    }

    // Update is called once per frame
    void Update()
    {

        Time.timeScale = 1f;
    }

    void OnMouseDown()
    {

        Instantiate(switchActivated, new Vector3(transform.position.x, transform.position.y, -2f), Quaternion.identity);
        transform.Translate(new Vector3(0f, 0f, 10f));


        PlayerPrefs.SetInt("GameStarted", 1);
        StartCoroutine(wait());


    }

    IEnumerator wait()
    {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(2f);
        PlayerPrefs.SetInt("GameStarted", 0);
        Application.LoadLevel("Game");
        
    }
}
