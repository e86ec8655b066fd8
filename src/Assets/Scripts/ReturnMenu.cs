/*
 * Clicking this object loads the Menu scene and restores normal time.
 */
using UnityEngine;

public class ReturnMenu : MonoBehaviour
{

    void OnMouseDown()
    {
        Application.LoadLevel("Menu");
        Time.timeScale = 1f;
    }
}
