// Music and sounds, driven by the player's position and movement.
using UnityEngine;
using Xunit;
using static Game;

public class SoundTests
{
    /// <summary>A zone with the sound script, an AudioSource and children "start" and "end".</summary>
    private static AudioSource Zone<T>(float startX, float startY, float endX, float endY) where T : Component, new()
    {
        // The start and end markers and the AudioSource are added before T, so they exist when T's
        // code first runs. Mover is turned off so that Put positions stay as set.
        GameObject zone = Make("zone", 0, 0);
        Make("start", startX, startY, parent: zone);
        Make("end", endX, endY, parent: zone);
        AudioSource source = zone.AddComponent<AudioSource>();
        source.clipLength = 1000;
        zone.AddComponent<T>();
        Player.GetComponent<Mover>().enabled = false;
        return source;
    }

    [Fact]
    public void BGMFadesUpInsideItsXRangeAndStopsAfterFadingOut()
    {
        Load(1);
        AudioSource music = Zone<BGM>(-2, 0, 2, 0);
        Run(30);
        Assert.True(music.isPlaying);
        // Inside the x range from -2 to 2, the volume has faded up to 0.3, within 0.021, after 30
        // frames.
        Assert.Equal(0.3f, music.volume, 0.021f);
        Put(Player, 5, 0.5f);
        Run(5);
        // Five frames outside, the music is fading but still playing. By 25 frames it is at 0 and
        // stopped.
        Assert.True(music.isPlaying && music.volume > 0);
        Run(20);
        Assert.Equal(0, music.volume);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void AudioWindFadesUpInsideItsYRangeToFullVolume()
    {
        Load(1);
        // The start marker is at y 3 and the end marker at y -3, so the later spot at y 10 lies
        // outside the range.
        AudioSource wind = Zone<audio_wind>(0, 3, 0, -3);
        Run(60);
        Assert.True(wind.isPlaying);
        Assert.Equal(1, wind.volume);
        Put(Player, 0, 10);
        Run(60);
        Assert.Equal(0, wind.volume);
        Assert.False(wind.isPlaying);
    }

    [Fact]
    public void AudioPlayerSoundsOncePerGlideAndPerCling()
    {
        Load(1);
        audio_player sounds = Find<audio_player>();
        Run(1, KeyCode.Space);
        Run(20);
        Run(5, KeyCode.UpArrow);
        Assert.True(sounds.a_transform.isPlaying);
        sounds.a_transform.Stop();
        Run(10, KeyCode.UpArrow);
        // Still gliding after Stop, the sound does not start again: one sound per glide.
        Assert.False(sounds.a_transform.isPlaying);
        Put(Player, -9.5f, 3);
        Run(5, KeyCode.LeftArrow);
        Assert.True(sounds.a_climb.isPlaying);
        sounds.a_climb.Stop();
        Run(10, KeyCode.LeftArrow);
        Assert.False(sounds.a_climb.isPlaying);
    }

    [Fact]
    public void ElectircPlaysAtRandomWaitsOfSixToFifteenSeconds()
    {
        Load(1);
        Electirc electric = Make("electric", 0, 0).AddComponent<Electirc>();
        electric.m1 = electric.gameObject.AddComponent<AudioSource>();
        electric.m2 = electric.gameObject.AddComponent<AudioSource>();
        Run(1);
        int waited = 0, fires = 0, plays1 = 0, plays2 = 0;
        // 60 * 600 frames is ten minutes as these tests count frames, so many firings are seen.
        for (int frame = 0; frame < 60 * 600; frame++)
        {
            (float timer, bool was1, bool was2) = (electric.Timer, electric.m1.isPlaying, electric.m2.isPlaying);
            Run(1);
            waited++;
            plays1 += !was1 && electric.m1.isPlaying ? 1 : 0;
            plays2 += !was2 && electric.m2.isPlaying ? 1 : 0;
            // A drop in Timer marks a firing. The new Timer must lie from 0 to 9, and the frames
            // since the last drop, divided by 60, must come to 5.9 to 15.1 seconds.
            if (electric.Timer < timer)
            {
                Assert.InRange(electric.Timer, 0, 9);
                Assert.InRange(waited / 60f, 5.9f, 15.1f);
                (waited, fires) = (0, fires + 1);
            }
        }
        // Each source must have started at least once, and there must be no more starts than
        // firings.
        Assert.True(plays1 > 0 && plays2 > 0 && plays1 + plays2 <= fires);
    }

    [Fact]
    public void ForestBirdsSingEveryThreeSecondsOnlyWithThePlayerInside()
    {
        Load(1);
        forest_birds birds = Make("forest", 5, 0.5f, 1, 1).AddComponent<forest_birds>();
        birds.m1 = birds.gameObject.AddComponent<AudioSource>();
        birds.m2 = Make("m2", 5, 0).AddComponent<AudioSource>();
        Assert.Equal(0, Plays(300, birds.m1, birds.m2));
        Put(Player, 5, 0.5f);
        // 600 frames over a period of 180 frames gives 3.33, so 3 or 4 plays are allowed.
        Assert.InRange(Plays(600, birds.m1, birds.m2), 3, 4);
    }

    [Fact]
    public void FallIntoWaterSplashesUnlessStillPlaying()
    {
        Load(1);
        fall_into_water water = Make("water", 5, 0.5f, 1, 1).AddComponent<fall_into_water>();
        water.m1 = water.gameObject.AddComponent<AudioSource>();
        Player.GetComponent<Mover>().enabled = false;
        Put(Player, 5, 0.5f);
        Run(1);
        Assert.True(water.m1.isPlaying);
        Put(Player, 0, 0.5f);
        Run(20);
        Put(Player, 5, 0.5f);
        // The splash started 60 frames back, after 1 + 20 + 39 frames run. Re-entering in between
        // did not restart it, and two more frames see it over.
        Run(39);
        Assert.True(water.m1.isPlaying);
        Run(2);
        Assert.False(water.m1.isPlaying);
    }

    [Fact]
    public void PlayerTagTriggersIgnoreOtherBodies()
    {
        Load(1);
        fall_into_water water = Make("water", 5, 0.5f, 1, 1).AddComponent<fall_into_water>();
        water.m1 = water.gameObject.AddComponent<AudioSource>();
        TransformHe shrink = Make("box", 5, 0.5f, 1, 1).AddComponent<TransformHe>();
        // The body is a trigger box with a Rigidbody2D at the same spot, but it is not the player,
        // so neither script reacts.
        GameObject body = Make("body", 5, 0.5f, 0.5f, 0.5f);
        body.AddComponent<Rigidbody2D>();
        Run(5);
        Assert.False(water.m1.isPlaying);
        Assert.Equal(1, shrink.transform.localScale.y);
    }
}
