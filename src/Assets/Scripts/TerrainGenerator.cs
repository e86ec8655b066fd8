/*
 * Every instantiateTime seconds, spawns a ground piece at (10, -4, -2), picking the prefab from a
 * random roll. Rolls below 9 give plain ground, 9 gives the destructor, and 10 to 13 give the
 * first four spike grounds.
 */
using UnityEngine;

public class TerrainGenerator : MonoBehaviour
{
    public float instantiateTime;
    private int randomInt;
    private int randomInt2;
    private int gameEnded;
    private int actualScore;
    Vector3 spawnPoint;
     public GameObject normalGround;
     public GameObject spikeGround1;
     public GameObject spikeGround2;
    public GameObject spikeGround3;
    public GameObject spikeGround4;
    public GameObject spikeGround5;
    public GameObject destructor;
    public GameObject hellBall;
    // Start is called before the first frame update
    void Start()
    {
        
        // Start runs before Update has read PlayerPrefs, so gameEnded is still 0 here and the
        // repeat is always scheduled.
        if (gameEnded == 0)
        {
            InvokeRepeating("terrainGeneration", instantiateTime, instantiateTime);
        }
    }

    // Update is called once per frame
    void Update()
    {
        gameEnded = PlayerPrefs.GetInt("GameEnded");
    }

    void terrainGeneration()
    {
        // The int overload excludes the upper bound, so the roll is 5 to 13, and four of its nine
        // values (5 to 8) give plain ground.
        randomInt = Random.Range(5, 14);

        if (randomInt < 9)
        {
            Instantiate(normalGround, new Vector3(10f, -4f,-2f), Quaternion.identity);
        }

        if (randomInt == 10)
        {
            Instantiate(spikeGround1, new Vector3(10f, -4f, -2f), Quaternion.identity);
        }

        if (randomInt == 11)
        {
            Instantiate(spikeGround2, new Vector3(10f, -4f, -2f), Quaternion.identity);
        }
        if (randomInt == 12)
        {
            Instantiate(spikeGround3, new Vector3(10f, -4f, -2f), Quaternion.identity);
        }
        if (randomInt == 13)
        {
            Instantiate(spikeGround4, new Vector3(10f, -4f, -2f), Quaternion.identity);
        }
        if (randomInt == 14)
        {
            Instantiate(spikeGround5, new Vector3(10f, -4f, -2f), Quaternion.identity);
        }
        if (randomInt == 9)
        {
            Instantiate(destructor, new Vector3(10f, -4f, -2f), Quaternion.identity);
        }
    }
}
