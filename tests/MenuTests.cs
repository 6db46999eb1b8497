/*
 * Drives the main menu buttons and the save file kept by GameData. Each test starts with an empty
 * savedGame list and a fresh temporary persistentDataPath from Play, so file checks see only what
 * the test writes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void NewGameLoadsTheGame()
    {
        NewGame();
        Assert.Null(Find("Menu"));
        Assert.NotNull(Find("Locomotive"));
        Assert.Contains("Train Speed", Engine.ScreenText());
    }

    [Fact]
    public void ContinueLogsThatThereIsNoSaveThenReadsOneOnceWritten()
    {
        Game.currentgame = new Game();
        GameData.savedGame.Add(Game.currentgame);
        Engine.Click("Continue");
        // No save file exists yet in the fresh folder, so Continue only logs and the in-memory
        // entry stays alone.
        Assert.Contains("File does not exist", log.ToString());
        Assert.Single(GameData.savedGame);

        // Save appends the current game to the list and writes it, so the file holds two entries,
        // and one frame later they are read back without another click.
        GameData.Save();
        GameData.savedGame.Clear();
        Engine.Frame();
        Assert.Equal(2, GameData.savedGame.Count);
    }

    [Fact]
    public void SettingShowsThePanelInPlaceOfTheMenuAndCloseBringsTheMenuBack()
    {
        Engine.Click("Setting");
        Assert.DoesNotContain("[New Game]", Engine.ScreenText());
        Assert.NotNull(Find("Setting"));

        Assert.True(Engine.Click("Close"));
        Assert.Contains("[New Game]", Engine.ScreenText());
        Assert.Null(Find("Setting"));
        // With the panel closed no Close button remains, so the click reports false.
        Assert.False(Engine.Click("Close"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Engine.Click("Quit");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SaveAppendsTheCurrentGameAndLoadReadsTheWholeListBack()
    {
        Game.currentgame = new Game();
        Game.currentgame.spacetrain.currentPosx = 1.5f;
        Game.currentgame.spacetrain.waypointID = 3;
        GameData.Save();
        // Two saves from an empty list write one entry and then two, both the same game.
        GameData.Save();
        GameData.savedGame = new List<Game>();

        GameData.Load();
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SaveGames", "savedGame.space")));
        Assert.Equal(2, GameData.savedGame.Count);
        Player player = GameData.savedGame[1].spacetrain;
        Assert.Equal(("SpaceTrain", 1.5f, 3), (player.name, player.currentPosx, player.waypointID));
    }
}
