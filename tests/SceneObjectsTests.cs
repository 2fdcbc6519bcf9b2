/*
 * Checks objects that outlive scene loads and a gizmo icon that follows its object. The Play and
 * Engine helpers load scenes, advance frames and report what was drawn, sounded and logged.
 */
using UnityEngine;
using Xunit;

public class SceneObjectsTests
{
    [Fact]
    public void ImortalidadePrincipalKeepsOneCopyAcrossLoadsAndImortalidadeOneMoreEachLoad()
    {
        Play.Begin("Start");
        Engine.Load("Start");
        Engine.Frame();
        Engine.Load("Menu");
        Engine.Frame();
        Assert.Single(Play.Named("SoundManager"));
        // After loading Start and Menu, SoundManager still has a single copy, while Imortal has
        // two copies, one per load.
        Assert.Equal(2, Play.Named("Imortal").Count);
        Assert.True(Application.runInBackground);
        // the first copy's sound manager still plays, and its music was started once
        Assert.True(SoundManager.Instance != null);
        // Music was played once across both loads, and the surviving sound manager still sounds
        // the click.
        Assert.Equal(1, Play.Played("music"));
        Play.Click("CREDITS");
        Assert.Equal(1, Play.Played("click"));
    }

    [Fact]
    public void GizmoIconDrawsItsIconAtTheObjectsPosition()
    {
        Play.Game();
        Assert.True(Play.Shows("Icon spawn.png (6, 0, 16)"));
        GameObject.Find("SpawnPoint").transform.position = new Vector3(-2, 1, 3);
        // One frame after the move, the icon is drawn at the new position.
        Play.Frames(1);
        Assert.True(Play.Shows("Icon spawn.png (-2, 1, 3)"));
    }
}
