/*
 * Scores the run as whole seconds since the scene loaded times 100 and stores it as ActualScore.
 * Whenever the score beats BestScore, that value is raised and the NewBest flag is set. OnGUI
 * shows the running score in the top-left corner while GameEnded is 0. Once it is 1, a larger
 * result and the best score are shown near the centre.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    private int actualScore;
    private int bestScore;
    private int gameEnded;
    public GameObject newBest;
    public GUIStyle customGUI;
    public GUIStyle customGUI2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        bestScore = PlayerPrefs.GetInt("BestScore");
        // For example, 12.6 s rounds to 13, giving 1300, so the score always moves in steps of
        // 100.
        actualScore = Mathf.RoundToInt(Time.timeSinceLevelLoad) * 100;
        PlayerPrefs.SetInt("ActualScore", actualScore);
        PlayerPrefs.SetInt("BestScore", bestScore);
        gameEnded = PlayerPrefs.GetInt("GameEnded");

        

         if (actualScore > bestScore)
        {
            bestScore = actualScore;
             PlayerPrefs.SetInt("BestScore", bestScore);
             PlayerPrefs.SetInt("NewBest", 1);

        }
        

    }



    void OnGUI()
    {
   
        //regular size
        customGUI.fontSize = Screen.width / 50;
 
        
       
        if (gameEnded == 0)
        {
         GUI.Label(new Rect(Screen.width / 30, Screen.height / 30, 100, 50), actualScore.ToString(), customGUI);

        }

        if (gameEnded == 1)
        {

            //bigger
            customGUI.fontSize = Screen.width / 20;

            //smaller
            customGUI2.fontSize = Screen.width / 40;

           
                

 
            GUI.Label(new Rect(Screen.width / 2.6f, Screen.height / 3.5f, 100, 100), actualScore + " µm", customGUI);
            GUI.Label(new Rect(Screen.width / 2.4f, Screen.height / 2.2f, 100, 100), "Best: " + bestScore, customGUI2);
        }
    }
}
