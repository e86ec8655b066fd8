/*
 * xUnit tests drive the example scenes through the stub engine by advancing frames and checking
 * the results. Each test first calls Load, which resets PlayerPrefs and the time scale, registers
 * the scenes and loads one of them. Time.time, Input and the object list otherwise carry over from
 * earlier tests. Click stands in for mouse presses, and Die ends a run by placing a spiked copy of
 * a ground template at x = 2 and then letting frames pass.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void SwitchStartsTheGameFromTheMenu()
    {
        Load("Menu");
        Click("Switch");
        Assert.NotNull(GameObject.Find("SwitchActivated"));
        Engine.Run(1f);
        // Transform.Rotate wraps angles into 0 to 360, so these compare the angles after 60 frames
        // modulo 360.
        Assert.Equal(240f, GameObject.Find("GearLeft").transform.eulerAngles.z, 0.01f);
        Assert.Equal(120f, GameObject.Find("GearRight").transform.eulerAngles.z, 0.01f);
        Engine.Run(1.1f);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("GameStarted"));
    }

    [Fact]
    public void GroundScrollsAndIsGeneratedInPieces()
    {
        Load("Game");
        // Destroying the player removes it from Engine.objects at once, so this run cannot end
        // early.
        Object.Destroy(GameObject.Find("Player"));
        Engine.Run(12.5f);
        Assert.Null(GameObject.Find("Starter"));
        Assert.Equal(5, Engine.objects.Count(o => o.GetComponent<Ground>() != null));
        Assert.NotEqual(0f, GameObject.Find("HellBall").transform.eulerAngles.z);
    }

    [Fact]
    public void PlayerJumpsFiveTimesBeforeLanding()
    {
        Load("Game");
        TerrainGenerator generator = Generator();
        // Four of the spiky templates are pointed at the plain piece, while spikeGround5 keeps its
        // spikes.
        generator.spikeGround1 = generator.spikeGround2 = generator.spikeGround3 = generator.spikeGround4 = generator.normalGround;
        Rigidbody2D body = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        // The touch reaches touchCount on the first RunFrame only; from then on each Space press
        // is seen as down on the next frame. The velocity is expected to rise on iterations 0 to 5
        // and not on 6.
        Input.BeginTouch();
        for (int jump = 0; jump < 7; jump++)
        {
            float before = body.velocity.y;
            Engine.RunFrame();
            Assert.Equal(jump < 6, body.velocity.y > before);
            Input.PressKey(KeyCode.Space);
        }
        Assert.Equal("PlayerJumping", body.GetComponent<Animator>().state);
        Engine.Run(5f);
        Assert.Equal("PlayerRunning", body.GetComponent<Animator>().state);
        Input.PressKey(KeyCode.Space);
        Engine.RunFrame();
        Assert.True(body.velocity.y > 10f);
    }

    [Fact]
    public void RisingSpikeKillsAndTheLoseWindowFollows()
    {
        Load("Game");
        // Half a second after the spike piece appears, its spike is expected above -3 and the
        // player gone.
        Die(0.5f);
        Assert.True(GameObject.Find("Spike").transform.position.y > -3f);
        Assert.Null(GameObject.Find("Player"));
        Assert.NotNull(GameObject.Find("Dead"));
        Engine.Run(0.3f);
        Assert.Null(GameObject.Find("LooseWindow"));
        Engine.Run(0.3f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("GameEnded"));
        Assert.All(new[] { "Replay", "Menu", "NewBest" }, name => Assert.NotNull(GameObject.Find(name)));
    }

    [Fact]
    public void ScoreCountsAndKeepsTheBest()
    {
        Load("Game");
        Engine.Run(3f);
        Assert.Equal(new[] { "300" }, GUI.labels);
        Die();
        Assert.Equal(new[] { "400 µm", "Best: 400" }, GUI.labels);
        Click("Replay");
        Die();
        Assert.Equal(new[] { "100 µm", "Best: 400" }, GUI.labels);
        Assert.Null(GameObject.Find("NewBest"));
    }

    [Fact]
    public void ReplayStartsAFreshGame()
    {
        Load("Game");
        Die();
        Click("Replay");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("GameEnded"));
        Engine.Run(0.2f);
        Assert.Equal(0f, GameObject.Find("Starter").transform.position.x);
        Engine.Run(0.3f);
        Assert.True(GameObject.Find("Starter").transform.position.x < 0f);
    }

    [Fact]
    public void MenuButtonReturnsToTheMenu()
    {
        Load("Game");
        Die();
        Click("Menu");
        Assert.Equal(1f, Time.timeScale);
        Click("Switch");
        Engine.Run(2.1f);
        Assert.Equal("Game", Application.loadedLevelName);
    }

    /// <summary>
    /// PlayerPrefs and Time.timeScale are static and would otherwise keep values from the previous
    /// test.
    /// </summary>
    static void Load(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Scenes.Register();
        Application.LoadLevel(scene);
    }

    /// <summary>
    /// Find returns null for a name not in the scene, and the call then throws.
    /// </summary>
    static void Click(string name) => GameObject.Find(name).SendMessage("OnMouseDown");

    static TerrainGenerator Generator() => GameObject.Find("TerrainGenerator").GetComponent<TerrainGenerator>();

    static void Die(float seconds = 1.5f)
    {
        // Instantiate registers the copy in Engine.objects, so it receives Start and Update, and
        // it places the template's spike children at the same offsets from the new position.
        Object.Instantiate(Generator().spikeGround1, new Vector3(2f, -4f, -2f), Quaternion.identity);
        Engine.Run(seconds);
    }
}
