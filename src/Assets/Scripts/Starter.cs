/*
 * Moves this object along x by moveSpeed each frame while the game runs and no restart is pending.
 * After a restart, a coroutine waits a quarter second, moves it one step, then clears Restarted
 * four seconds later. It is destroyed once past x -20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Starter : MonoBehaviour
{
    public float moveSpeed;
    private int gameEnded;
    private int restarted;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        restarted = PlayerPrefs.GetInt("Restarted");

        gameEnded = PlayerPrefs.GetInt("GameEnded");
        if (gameEnded == 0 && restarted == 0)
        {
        transform.Translate(new Vector3(moveSpeed, 0f, 0f));
        
        }

        if (transform.position.x < -20f)
        {
            Destroy(gameObject);
        }

        if(restarted == 1)
        {
            // Update starts this coroutine again on every frame while Restarted is still 1, and
            // each copy adds its own step.
            StartCoroutine(wait());
        }

    }

    IEnumerator wait()
    {

        yield return new WaitForSeconds(.25f);
        transform.Translate(new Vector3(moveSpeed, 0f, 0f));
        yield return new WaitForSeconds(4f);
        PlayerPrefs.SetInt("Restarted", 0);
    }
}
