// The cameras and the objects that follow the player.
using UnityEngine;
using UnityStandardAssets._2D;
using Xunit;
using static Game;

public class CameraTests
{
    /// <summary>
    /// GameObject.Find runs on every read, so after a later Load this gives the new scene's main
    /// camera rather than a stale one.
    /// </summary>
    private static Transform Camera => GameObject.Find("Main Camera").transform;
    /// <summary>
    /// The type argument names UnityEngine.Camera, not the property above, because only types are
    /// looked up there.
    /// </summary>
    private static float Size => Camera.GetComponent<Camera>().orthographicSize;

    [Fact]
    public void CameraFollowFixesAndZoomsByZone()
    {
        Load(0);
        // Scene 0 comes up with Time.timeScale at 0, as GameStartFreezesOnlyTheFirstScene checks.
        // StartOther sets it to 1, so the frames run below move anything.
        Find<GameStart>().StartOther();
        Put(Player, -5, 0.5f);
        Run(2);
        // The tuple compares all three values exactly. With the player at x -5, the camera is
        // expected at a fixed (-5.5, 2) with size 6, not on the player.
        Assert.Equal((-5.5f, 2f, 6f), (Camera.position.x, Camera.position.y, Size));
        Put(Player, 0, 0.5f);
        Run(2);
        Assert.Equal(4, Size);
        // Game.Load resets Time.timeScale to 1, so the third scene needs no StartOther.
        Load(2);
        Put(Player, 8, 0.5f);
        Run(60);
        // Sixty frames let the camera ease over. It is expected 0.5 to the right of the player, at
        // 8.5.
        Assert.Equal(8.5f, Camera.position.x, 0.01f);
        Put(Player, 18, 0.5f);
        Run(60);
        Assert.Equal(10, Size);
        Assert.Equal(18.5f, Camera.position.x, 0.01f);
        Assert.Equal(3, Camera.position.y, 0.01f);
        Put(Player, 25, 0.5f);
        Run(1);
        Assert.Equal(6, Size);
    }

    [Fact]
    public void CameraFixedEasesToTheStartSpotWhileInside()
    {
        Load(0);
        Find<GameStart>().StartOther();
        Put(Player, 6, 0.5f);
        Run(60);
        Assert.Equal(6, Camera.position.x, 0.01f);
        Assert.Equal(3, Camera.position.y, 0.01f);
        Put(Player, 14, 0.5f);
        Run(120);
        Assert.True(Camera.position.x > 9);
    }

    [Fact]
    public void CameraFollow3HidesSnapsAndEases()
    {
        Load(0);
        Find<GameStart>().StartOther();
        GameObject camera = Make("Camera3", 10, 1);
        CameraFollow3 follow = camera.AddComponent<CameraFollow3>();
        Run(30);
        Assert.True(camera.transform.position.x < 9);
        follow.CameraFixHide();
        Run(1);
        Assert.Equal((0f, 10f), (camera.transform.position.x, camera.transform.position.y));
        follow.CancelFixHide();
        // CancelFixHide is expected to put the camera at (6, 3) within the call itself, with no
        // frame run.
        Assert.Equal((6f, 3f), (camera.transform.position.x, camera.transform.position.y));
        follow.CameraFixStart();
        Put(camera, 0, 3);
        Run(30);
        Assert.InRange(camera.transform.position.x, 1, 5);
    }

    [Fact]
    public void Movie01ZoomsByPlayerPosition()
    {
        Load(1);
        Player.GetComponent<Mover>().enabled = false;
        movie01 movie = Make("movie", 0, 0).AddComponent<movie01>();
        movie.m_Camera = Camera.GetComponent<Camera>();
        movie.player = Player.transform;
        Put(Player, 0, -6);
        Run(200);
        Assert.Equal(5.5f, Size, 0.02f);
        Put(Player, 40, 0.5f);
        Run(100);
        Assert.Equal(6, Size, 0.02f);
        Put(Player, 0, 0.5f);
        Run(250);
        Assert.Equal(4, Size, 0.02f);
    }

    [Fact]
    public void FollowPlayerKeepsToThePlayerPlusOffsets()
    {
        Load(1);
        FollowPlayer follow = Make("follower", 5, 5).AddComponent<FollowPlayer>();
        Run(30, KeyCode.RightArrow);
        follow.offsetx = 1;
        Run(1, KeyCode.RightArrow);
        Assert.Equal(At.x + 1, follow.transform.position.x);
        Assert.Equal(At.y, follow.transform.position.y);
    }
}
