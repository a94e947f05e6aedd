// Level pieces placed into a loaded scene the way a scene would hold them.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class PieceTests
{
    [Fact]
    public void UIColorChangeIsCyanLeftOfCameraLeftPosition()
    {
        Load(0);
        UIColorChange change = Make("ui", -5, 0).AddComponent<UIColorChange>();
        Image[] images = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            images[i] = Make("image", 0, 0).AddComponent<Image>();
        }
        (change.ui1, change.ui2, change.ui3, change.ui4, change.ui5) = (images[0].gameObject, images[1].gameObject, images[2].gameObject, images[3].gameObject, images[4].gameObject);
        Run(1);
        // Image.color is compared exactly: cyan with UIColorChange at x -5, and white after it
        // moves to x 0.
        Assert.All(images, image => Assert.Equal(Color.cyan, image.color));
        Put(change.gameObject, 0, 0);
        Run(1);
        Assert.All(images, image => Assert.Equal(Color.white, image.color));
    }

    [Fact]
    public void AttachRidesAMovingGroundAndReturnsToPlayerParent()
    {
        Load(1);
        GameObject ground = Make("lift", 0, 0.5f, 2, 2);
        // Make with a width gives a trigger box, here 2 by 2 at (0, 0.5), tagged MovingGround.
        ground.tag = "MovingGround";
        Run(1);
        Assert.Same(ground.transform, Player.transform.parent);
        Put(ground, 3, 0.5f);
        // No frame runs here. The stub Transform works out world positions through the parent
        // chain on each read, so moving the ground from x 0 to 3 carries the player with it at
        // once.
        Assert.Equal(3, At.x, 0.001f);
        Put(Player, 10, 0.5f);
        Run(1);
        // Leaving the ground hands the player to a parent tagged PlayerParent rather than to no
        // parent.
        Assert.Equal("PlayerParent", Player.transform.parent.tag);
        Player.transform.parent = null;
        Put(Player, 3, 0.5f);
        Run(1);
        Assert.Same(ground.transform, Player.transform.parent);
    }

    [Fact]
    public void BouncePushesFromThePadCentreAndMoverSkipsItsMove()
    {
        Load(1);
        GameObject pad = Make("pad", -0.5f, 0.5f);
        CircleCollider2D circle = pad.AddComponent<CircleCollider2D>();
        circle.isTrigger = true;
        pad.AddComponent<Bounce>();
        Run(1);
        Assert.Equal(2.5f, Player.GetComponent<Prime31.CharacterController2D>().velocity.x, 0.001f);
        // One frame on the pad at x -0.5 is expected to give a velocity of 2.5 to the right and an
        // x of 0.5 / 12.
        Assert.Equal(0.5f / 12, At.x, 0.001f);
    }

    [Fact]
    public void WindMovesOnlyAGlidingPlayer()
    {
        Load(1);
        Put(Player, 0, 8);
        wind gust = Make("wind", 0, 6, 4, 8).AddComponent<wind>();
        gust.dirctionX = 600;
        Run(10);
        // In the air at y 8, inside the wind box, the player is not moved sideways until Up is
        // held for the glide.
        Assert.Equal(0, At.x);
        Run(10, KeyCode.UpArrow);
        Assert.Equal(1, Player.GetComponent<Prime31.CharacterController2D>().velocity.x, 0.01f);
        Assert.True(At.x > 0.1f);
    }

    [Fact]
    public void WindowPushesAgainstFacingAndFlagsItsSprite()
    {
        Load(1);
        GameObject frame = Make("window", 0, 0.5f, 1, 1);
        Animator sprite = Make("sprite", 0, 0.5f, parent: frame).AddComponent<Animator>();
        frame.AddComponent<window>();
        Run(1);
        // One frame in the window box moves the player left to x -40 / 60 and sets isTransform on
        // the child's Animator.
        Assert.Equal(-40f / 60, At.x, 0.001f);
        Assert.True(sprite.GetBool("isTransform"));
        Put(frame, 10, 0.5f);
        Run(1);
        Assert.False(sprite.GetBool("isTransform"));
    }

    [Fact]
    public void TurboDropLiftsThePlayerThenSinksBack()
    {
        Load(1);
        GameObject lift = Make("lift", 0, 0, 2, 2);
        // The trigger's centre is lifted by 1, so it spans y 0 to 2 above the lift. The added
        // floor, 2 by 0.5 with its centre at y -0.25, spans y -0.5 to 0.
        lift.GetComponent<BoxCollider2D>().offset = new Vector2(0, 1);
        BoxCollider2D floor = lift.AddComponent<BoxCollider2D>();
        floor.size = new Vector2(2, 0.5f);
        floor.offset = new Vector2(0, -0.25f);
        lift.AddComponent<TurboDrop>();
        Run(60);
        Assert.Equal(15, lift.transform.position.y, 0.5f);
        Assert.Equal(lift.transform.position.y + 0.5f, At.y, 0.2f);
        Put(Player, 10, 0.5f);
        Run(60);
        Assert.Equal(0, lift.transform.position.y, 0.35f);
    }

    [Fact]
    public void TriggerEnterShowsItsChildrenForTwoSeconds()
    {
        Load(1);
        GameObject holder = Make("holder", 5, 0.5f, 1, 1);
        GameObject child = Make("child", 5, 3, parent: holder);
        holder.AddComponent<TriggerEnter>();
        Run(1);
        // The first frame hides the children by zeroing their scale but leaves the holder's own
        // scale at 1.
        Assert.Equal(0, child.transform.localScale.x);
        Assert.Equal(1, holder.transform.localScale.x);
        Put(Player, 5, 0.5f);
        Run(1);
        Assert.Equal(1, child.transform.localScale.x);
        // After 125 frames, a little over two seconds as these tests count frames, the child is
        // hidden again.
        Run(125);
        Assert.Equal(0, child.transform.localScale.x);
    }

    [Fact]
    public void TransformHeHalvesItsHeightWhileThePlayerIsInside()
    {
        Load(1);
        GameObject box = Make("box", 0, 0.5f, 1, 1);
        box.transform.localScale = new Vector3(1, 2, 1);
        box.AddComponent<TransformHe>();
        Run(1);
        Assert.Equal(1, box.transform.localScale.y);
        Put(Player, 10, 0.5f);
        Run(1);
        Assert.Equal(2, box.transform.localScale.y);
    }

    [Fact]
    public void BoardSwapsItsSprites()
    {
        Load(1);
        board swap = Make("board", 0, 0.5f, 1, 1).AddComponent<board>();
        swap.board1 = Make("board1", 0, 0);
        swap.board2 = Make("board2", 0, 0);
        swap.board1.AddComponent<SpriteRenderer>();
        swap.board2.AddComponent<SpriteRenderer>().enabled = false;
        // One frame with the board's box at (0, 0.5) swaps which SpriteRenderer is enabled.
        Run(1);
        Assert.False(swap.board1.GetComponent<SpriteRenderer>().enabled);
        Assert.True(swap.board2.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void ShipStartsOnEnterAndStairsGetTheirStates()
    {
        Load(1);
        GameObject ship = Make("ship", 5, 0.5f, 1, 1);
        Animator animator = ship.AddComponent<Animator>();
        ship.AddComponent<ship_rotate>();
        stairs steps = Make("stairs", 0, 0).AddComponent<stairs>();
        Transform[] step = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            step[i] = Make("step", 0, 0).transform;
            step[i].gameObject.AddComponent<Animator>();
        }
        (steps.t1, steps.t2, steps.t3, steps.t4) = (step[0], step[1], step[2], step[3]);
        Run(1);
        Assert.False(animator.GetBool("start"));
        // The expected values are boxed ints, and Assert.Equal compares them with Equals, so a
        // state stored as another numeric type would not match.
        Assert.Equal(new object[] { 1, 2, 3, 4 }, System.Array.ConvertAll(step, s => s.GetComponent<Animator>().parameters["state"]));
        Put(Player, 5, 0.5f);
        Run(1);
        Assert.True(animator.GetBool("start"));
    }

    [Fact]
    public void FerrisWheelsTurnWhileSeatsKeepTheirOrientation()
    {
        Load(1);
        GameObject wheel = Make("wheel", 0, 10);
        GameObject[] seats = new GameObject[10];
        for (int i = 0; i < 4; i++)
        {
            seats[i] = Make(i == 0 ? "FerrisWheel_1" : $"FerrisWheel_1 ({i})", i, 12, parent: wheel);
        }
        wheel.AddComponent<FerrisWheel>();
        GameObject wheel2 = Make("wheel2", 20, 10);
        GameObject[] inner = { Make("wheel01", 18, 10, parent: wheel2), Make("wheel02", 22, 10, parent: wheel2) };
        for (int i = 0; i < 6; i++)
        {
            // i / 3 puts seat01 to seat03 under wheel01 and seat04 to seat06 under wheel02.
            seats[4 + i] = Make($"seat0{i + 1}", 20, 12, parent: inner[i / 3]);
        }
        wheel2.AddComponent<FerrisWheel02>();
        Run(60);
        // A turn of theta about z gives a quaternion z of sin(theta / 2). 0.0436 is sin 2.5°, so
        // both wheels have turned 5° in 60 frames, and wheel01 sits at -5° in world space.
        Assert.Equal(0.0436f, wheel.transform.rotation.z, 0.001f);
        Assert.Equal(0.0436f, wheel2.transform.rotation.z, 0.001f);
        Assert.Equal(-0.0436f, inner[0].transform.rotation.z, 0.001f);
        // Every seat, on either wheel, keeps a world rotation z of 0, so the seats cancel their
        // parents' turn.
        Assert.All(seats, seat => Assert.Equal(0, seat.transform.rotation.z, 0.0001f));
    }

    [Fact]
    public void RotatorsTurnAtTheirSpeeds()
    {
        Load(1);
        neon_rotate neon = Make("neon", 0, 5).AddComponent<neon_rotate>();
        neon.speed = new Vector3(0, 0, 90);
        lamprotate lamp = Make("lamp", 0, 5).AddComponent<lamprotate>();
        lamp.target = neon.transform;
        Rotate spinner = Make("spinner", 0, 5).AddComponent<Rotate>();
        Run(60);
        // Speed 90 on z over 60 frames gives 90°, and sin 45° is 0.7071.
        Assert.Equal(0.7071f, neon.transform.rotation.z, 0.001f);
        Assert.True(lamp.transform.rotation.z < -0.1f);
        // This is an exact Vector3 compare: Rotate's speed is expected at (45, 90, 145) without
        // being set here.
        Assert.Equal(new Vector3(45, 90, 145), spinner.speed);
        Assert.True(spinner.transform.forward.z < 0.99f && spinner.transform.rotation.z != 0);
    }

    [Fact]
    public void TrackingLampFollowsInsideItsBandAndReturnsHome()
    {
        Load(1);
        Player.GetComponent<Mover>().enabled = false;
        TrackingLamp lamp = Make("lamp", 0, 5).AddComponent<TrackingLamp>();
        (lamp.m_Target, lamp.StartX, lamp.EndX, lamp.m_RotSpeed) = (Player.transform, -5, 5, 45);
        Run(60);
        // With the player in the band from StartX -5 to EndX 5, the lamp drops below y 3.5 within
        // 60 frames.
        Assert.True(lamp.transform.position.y < 3.5f);
        Put(Player, 10, 0.5f);
        Run(300);
        // With the player at x 10, outside the band, 300 frames bring the lamp back to y 5.
        Assert.Equal(5, lamp.transform.position.y, 0.1f);
        Put(lamp.gameObject, 0.05f, 5);
        Run(5);
        Assert.Equal(new Vector3(0.05f, 5, 0), lamp.transform.position);
    }
}
