// The host's Menu and Game scenes, built in code where Unity would load scene files; no art.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// A single value handed to the Starter and to every ground piece, so they all receive the same
    /// speed.
    /// </summary>
    const float moveSpeed = -0.05f;

    public static void Register()
    {
        // These must be registered before Application.LoadLevel, which looks the name up in
        // Engine.scenes and throws if it is missing.
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Game"] = Game;
    }

    static GameObject[] Menu()
    {
        GameObject button = Make("Switch");
        // Make does not add objects to Engine.objects, so SwitchActivated stays outside the scene:
        // Find cannot see it and it gets no Start or Update until something instantiates it.
        button.AddComponent<Switch>().switchActivated = Make("SwitchActivated");
        GameObject left = Make("GearLeft", -3f, 0f), right = Make("GearRight", 3f, 0f);
        left.AddComponent<RotateLeft>();
        right.AddComponent<RotateRight>();
        // Only the objects returned here are added to Engine.objects by LoadLevel.
        return new[] { button, left, right };
    }

    static GameObject[] Game()
    {
        // Dead, NewBest, the window and its two buttons are not returned, so they exist only as
        // templates referenced from the Dead component.
        GameObject window = Make("LooseWindow");
        Make("Replay", -1f, -1f, window).AddComponent<Replay>();
        Make("Menu", 1f, -1f, window).AddComponent<ReturnMenu>();
        Dead dead = Make("Dead").AddComponent<Dead>();
        dead.LooseWindow = window;
        dead.newBest = Make("NewBest");

        // The player's 1 by 1 box centred at y = -2.5 has its bottom at -3, which is exactly the
        // top of the 26 by 2 Starter centred at -4 (-4 + 2 / 2).
        GameObject player = Box(Make("Player", 0f, -2.5f), 1f, 1f);
        Player runner = player.AddComponent<Player>();
        // Physics moves only objects that carry both a Rigidbody2D and a Collider2D, and the
        // Player gets both here.
        runner.rgb = player.AddComponent<Rigidbody2D>();
        runner.dead = dead.gameObject;
        player.AddComponent<Animator>();

        GameObject starter = Box(Make("Starter", 0f, -4f), 26f, 2f);
        starter.AddComponent<Starter>().moveSpeed = moveSpeed;

        GameObject hellBall = Make("HellBall", -7f, 0f);
        hellBall.AddComponent<Rotation>();
        TerrainGenerator generator = Make("TerrainGenerator").AddComponent<TerrainGenerator>();
        generator.instantiateTime = 2f;
        generator.normalGround = Piece("Ground", 0);
        generator.spikeGround1 = Piece("SpikeGround1", 1);
        generator.spikeGround2 = Piece("SpikeGround2", 2);
        generator.spikeGround3 = Piece("SpikeGround3", 3);
        generator.spikeGround4 = Piece("SpikeGround4", 4);
        generator.spikeGround5 = Piece("SpikeGround5", 5);
        // The destructor is built like a plain ground piece, with zero spikes.
        generator.destructor = Piece("Destructor", 0);
        generator.hellBall = hellBall;

        Score score = Make("Score").AddComponent<Score>();
        score.customGUI = new GUIStyle();
        score.customGUI2 = new GUIStyle();
        return new[] { player, starter, hellBall, generator.gameObject, score.gameObject };
    }

    static GameObject Piece(string name, int spikes)
    {
        GameObject piece = Box(Make(name), 6f, 2f);
        piece.AddComponent<Ground>().moveSpeed = moveSpeed;
        for (int i = 0; i < spikes; i++)
        {
            // Spikes are spaced 0.5 apart and centred on x = 0: for 3 spikes, i = 0, 1, 2 gives (i
            // - 1) * 0.5 = -0.5, 0, 0.5, and a single spike sits at 0.
            GameObject spike = Box(Make("Spike", (i - (spikes - 1) / 2f) * 0.5f, -0.1f, piece), 0.5f, 2f);
            // The tag is copied along when a piece is instantiated.
            spike.tag = "Spike";
            spike.AddComponent<Spikes>();
        }
        return piece;
    }

    static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0f);
        if (parent != null)
        {
            // SetParent leaves the given position unchanged, so x and y are world coordinates, not
            // offsets from the parent.
            obj.transform.SetParent(parent.transform);
        }
        return obj;
    }

    static GameObject Box(GameObject obj, float width, float height)
    {
        // The box is centred on the object's position, so its top is y + height / 2.
        obj.AddComponent<Collider2D>().size = new Vector2(width, height);
        return obj;
    }
}
