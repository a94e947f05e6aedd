// Mover on chr_gesso, with CharacterController2D, in the scenes the example lays out.
using Prime31;
using UnityEngine;
using Xunit;
using static Game;

public class CharacterTests
{
    /// <summary>
    /// Read from CharacterController2D on each access, so every assert sees the velocity after the
    /// last Run.
    /// </summary>
    private static Vector3 Velocity => Player.GetComponent<CharacterController2D>().velocity;

    [Fact]
    public void RunTurnsAndStops()
    {
        Load(1);
        Run(60, KeyCode.RightArrow);
        Assert.Equal(4.5f, Velocity.x, 0.01f);
        // The sign of localScale.x is the facing: positive after running right and negative after
        // running left.
        Assert.True(Bool("Move") && Player.transform.localScale.x > 0);
        Run(60, KeyCode.LeftArrow);
        Assert.Equal(-4.5f, Velocity.x, 0.01f);
        Assert.True(Player.transform.localScale.x < 0);
        Run(30);
        Assert.Equal(0, Velocity.x, 0.01f);
        Assert.True(Bool("Idle") && !Bool("Move"));
    }

    [Fact]
    public void RunSpeedDependsOnSceneAndCameraLeftLeft()
    {
        Load(0);
        Find<GameStart>().StartOther();
        Put(Player, -12, 0.5f);
        Run(30, KeyCode.LeftArrow);
        // Holding the same key gives different speeds: -3 when running left in scene 0 against 4.5
        // in scene 1, and only 0.55 at x 28.5 in scene 2.
        Assert.Equal(-3, Velocity.x, 0.01f);
        Load(2);
        Put(Player, 28.5f, 0.5f);
        Run(30, KeyCode.RightArrow);
        Assert.Equal(0.55f, Velocity.x, 0.01f);
    }

    [Fact]
    public void JumpLiftsAndLands()
    {
        Load(1);
        Run(1, KeyCode.Space);
        Run(10);
        Assert.True(At.y > 1.5f && !Bool("IsGround"));
        Run(60);
        Assert.Equal(0.5f, At.y, 0.01f);
        Assert.True(Bool("IsGround"));
    }

    [Fact]
    public void GlideHoldsTheFallOnlyInTheAir()
    {
        Load(1);
        Run(10, KeyCode.UpArrow);
        Assert.False(Bool("Up"));
        // Up held on the ground just above sets nothing. After a jump and 30 frames in the air, Up
        // holds the fall at -1.5.
        Run(1, KeyCode.Space);
        Run(30);
        Run(10, KeyCode.UpArrow);
        Assert.True(Bool("Up"));
        Assert.Equal(-1.5f, Velocity.y, 0.01f);
    }

    [Fact]
    public void WallClingAndWallJumpFromLevel2()
    {
        Load(1);
        Put(Player, -9.5f, 3);
        Run(10, KeyCode.LeftArrow);
        Assert.True(Bool("Climb"));
        Assert.Equal(-1.1f, Velocity.y, 0.01f);
        // Left and Space together for one frame make the wall jump. It is expected to carry the
        // player right, away from the wall at x -9.5, and up.
        Run(1, KeyCode.LeftArrow, KeyCode.Space);
        Run(5);
        Assert.True(Velocity.x > 2 && Velocity.y > 5 && At.x > -9.5f);
        Load(0);
        Find<GameStart>().StartOther();
        Put(Player, -19.5f, 3);
        Run(10, KeyCode.LeftArrow);
        Assert.False(Bool("Climb"));
    }

    /// <summary>Press, let go, press again: one frame each.</summary>
    private static void DoubleTap(KeyCode key)
    {
        Run(1, key);
        Run(1);
        Run(1, key);
    }

    [Fact]
    public void DashOnDoubleTapInThirdSceneThenCooldown()
    {
        Load(2);
        DoubleTap(KeyCode.RightArrow);
        Run(7, KeyCode.RightArrow);
        Assert.InRange(Velocity.x, 15, 22.5f);
        Assert.Equal(0, Velocity.y, 0.01f);
        Run(20, KeyCode.RightArrow);
        Assert.Equal(4.5f, Velocity.x, 0.1f);
        Run(1);
        // A second double tap right after the dash gives no dash. After 60 more frames, one second
        // as these tests count frames, a double tap dashes again.
        DoubleTap(KeyCode.RightArrow);
        Assert.False(Find<Mover>().isFlash);
        Run(60);
        DoubleTap(KeyCode.RightArrow);
        Assert.True(Find<Mover>().isFlash);
    }

    [Fact]
    public void DashEndsOnReleaseAndNeedsLevel3()
    {
        Load(2);
        DoubleTap(KeyCode.LeftArrow);
        Run(1, KeyCode.LeftArrow);
        Assert.True(Find<Mover>().isFlash);
        Run(1);
        Assert.False(Find<Mover>().isFlash);
        // Releasing the key ends the dash at once and leaves FlashCD at about 1.
        Assert.Equal(1, Find<Mover>().FlashCD, 0.02f);
        Load(1);
        DoubleTap(KeyCode.RightArrow);
        Run(10, KeyCode.RightArrow);
        Assert.False(Find<Mover>().isFlash);
        Assert.Equal(4.5f, Velocity.x, 0.2f);
    }
}
