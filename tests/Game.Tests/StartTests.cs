/*
 * Checks start-up. A run with empty prefs shows the Logo scene between two Player scenes, lands on
 * Main and sets val44, while a run fed the saved prefs skips Logo. The splash logo is drawn with
 * the aspect of its art.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartShowsTheMessageThenTheMenuAndALaterStartGoesStraightToIt()
    {
        List<string> first = Fresh.Play("", "wait 600", "click x", "wait 300");
        Assert.Equal(new[] { "scene: Splash", "scene: Player", "scene: Logo", "scene: Player" }, first.Where(l => l.StartsWith("scene:")));
        Assert.Equal("Main", Fresh.Show("Menu", "MenuController.mode"));
        Assert.Equal(1, PlayerPrefs.GetInt("val44"));
        Assert.DoesNotContain(first, l => l.StartsWith("error:"));

        string prefs = System.IO.File.ReadAllText(PlayerPrefs.path);
        List<string> later = Fresh.Play(prefs, "wait 300");
        Assert.Equal(new[] { "scene: Splash", "scene: Player" }, later.Where(l => l.StartsWith("scene:")));
        Assert.Equal("Main", Fresh.Show("Menu", "MenuController.mode"));
    }

    [Fact]
    public void TheSplashLogoKeepsTheShapeOfItsArt()
    {
        Fresh.Run();
        Engine.AddResource("Textures/Static/Logo", new Texture { name = "Logo", width = 96, height = 64 });
        new Host().Start();
        Engine.Frame();
        // The 96 by 64 art is drawn at 240 by 160, scaled by 2.5 on both axes, with its centre at
        // (480, 320).
        Assert.Contains("texture 360,240,240,160 a=1.00 Logo", Engine.LastGui);
    }
}
