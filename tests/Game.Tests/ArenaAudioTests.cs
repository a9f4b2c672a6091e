/*
 * Plays scripted runs through Fresh.Play and checks what each run leaves behind: "sound: ..."
 * lines in the printed output, values read back through Fresh.Show, GUI lines in Engine.LastGui,
 * and components the script adds by name. Every run starts from the MenuShown prefs text, and
 * every test also requires that no printed line starts with "error:".
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ArenaAudioTests
{
    /// <summary>
    /// Prefs file text, one tab-separated key, type and value per line. Each line ends in a newline
    /// so more prefs can be appended, as the sector test does.
    /// </summary>
    const string MenuShown = "val44\tint\t1\n";

    [Fact]
    public void MenuClicksAndAMatchScorePlayTheirSoundsAndTheCrowdFollowsTheMatch()
    {
        List<string> o = Fresh.Play(MenuShown, "wait 5s", "click OptionsButton", "wait 2s", "click VolumeBar7", "click BackFromOptions", "wait 2s",
            "click PlayButton", "wait 2s", "click MinorLeagueButton", "wait 6s", "click x", "wait 1s", "click x", "move 640 427", "wait 1s", "tap 640 427", "wait 40s");
        Assert.Equal(0.15f, AudioListener.volume, 3);
        foreach (string s in new[] { "MusicMenu", "SoundSelect1", "SoundSwoosh1", "SoundVolumeTick", "SoundSelect2", "MusicBeat", "SoundCrowdAmbient", "SoundBallHitPlayer" })
            Assert.Contains("sound: " + s, o);
        // Which side scores first depends on the rally, so either score sound passes.
        Assert.Contains(o, l => l == "sound: SoundScore" || l == "sound: SoundScoreEnemy");
        Assert.True(float.Parse(Fresh.Show("AudioPlayer", "AudioManager.crowdVolume")) > 0);
        // Both values are read as printed text through Fresh.Show, so the comparison is on their
        // printed form.
        Assert.Equal(Fresh.Show("AudioPlayer", "AudioManager.crowdNextMatchFactor"), Fresh.Show("_SoundController", "SoundController._masterVol"));
        Assert.DoesNotContain(o, l => l.StartsWith("error:"));
    }

    [Fact]
    public void ASectorMatchStartSetsItsRoomAndRunsTheLaserShow()
    {
        List<string> o = Fresh.Play(MenuShown + "val4\tint\t1\n", "wait 5s", "click PlayButton", "wait 2s", "click SectorLeagueButton", "wait 3s");
        Assert.Equal("Wall3", Fresh.Show("Top Wall", "Renderer.material.name"));
        Assert.Equal("False", Fresh.Show("Room", "WallController.longLinesOn"));
        int vertices = int.Parse(Fresh.Show("Room", "RoomAnimController.laserShow.mesh.vertices.Length"));
        // The laser mesh is built from quads: its vertex count is a nonzero multiple of 4, and
        // each quad has two triangles, or six indices. For example, 8 vertices give 12 triangle
        // indices.
        Assert.True(vertices > 0 && vertices % 4 == 0);
        Assert.Equal(vertices * 6 / 4, int.Parse(Fresh.Show("Room", "RoomAnimController.laserShow.mesh.triangles.Length")));
        Assert.True(GameObject.Find("FlatShock").transform.position.z > 0);
        Assert.DoesNotContain(o, l => l.StartsWith("error:"));
    }

    [Fact]
    public void AttachedTrailerAndDebugComponentsRunAndShowTheirEffect()
    {
        // Components are added by type name with Name=value fields. Lists and vectors are written
        // with commas, and fields such as intro=Intro name other objects the script added.
        List<string> o = Fresh.Play(MenuShown, "wait 5s",
            "add Spin TrailerRotate",
            "add Title titleswitcher StartObjects=TitleA EndObjects=TitleEnd FirstFade=F1,F2 SecondFade=S1,S2 Particles=Sparks delayTime=0.5",
            "add Intro AudioSource clip=IntroClip", "add Loop AudioSource clip=LoopClip loop=true", "add Music MusicLooper intro=Intro loop=Loop",
            "add Counter FPSCounter",
            "key D 60", "show Title titleswitcher.delayTime", "wait 90", "show Spin Transform.eulerAngles",
            "add Cam ClipZoomIn finalPos=0,0,10", "wait 30", "show Cam Transform.position", "key Space 60");
        Assert.Contains("Title titleswitcher.delayTime = 0.48333332", o);
        Assert.Contains("Spin Transform.eulerAngles = (0.00, 0.00, 25.17)", o);
        Assert.Equal("False", Fresh.Show("TitleA", "Transform.gameObject.activeSelf"));
        Assert.Equal("True", Fresh.Show("TitleEnd", "Transform.gameObject.activeSelf"));
        Assert.Contains("sound: Intro", o);
        Assert.Equal("True", Fresh.Show("Loop", "AudioSource.isPlaying"));
        // This position is printed 30 waits after ClipZoomIn is added, before Space is held. The
        // later read shows the camera at z 4.53 with time stopped.
        Assert.Contains("Cam Transform.position = (0.00, 0.00, 0.00)", o);
        Assert.Equal("(0.00, 0.00, 4.53)", Fresh.Show("Cam", "Transform.position"));
        Assert.Equal("0", Fresh.Show("Cam", "Time.timeScale"));
        // The FPS label drawn at 450,5 must end with the counter's last value.
        Assert.Contains(Engine.LastGui, g => g.StartsWith("label 450,5,30,30") && g.EndsWith(" " + Fresh.Show("Counter", "FPSCounter.lastFPS")));
        Assert.DoesNotContain(o, l => l.StartsWith("error:"));
    }
}
