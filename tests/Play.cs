/*
 * Base for the game tests: the constructor resets shared static state, loads the menu and runs it
 * briefly, and Dispose deletes the temporary save folder. Helpers click buttons, step frames until
 * a condition holds, read private fields and spawn asteroids.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on the main menu that the example builds, with a fresh save folder.
public abstract class Play : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Scenes.Register();
        // Set before the menu loads so messages logged while loading are captured.
        Engine.Out = log;
        Engine.HasQuit = false;
        Time.timeScale = 1;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        GameData.savedGame = new List<Game>();
        Engine.Load(0);
        Engine.Wait(0.1f);
    }

    public void Dispose() => Directory.Delete(Application.persistentDataPath, true);

    protected static void NewGame(int faster = 0)
    {
        Assert.True(Engine.Click("New Game"));
        for (int i = 0; i < faster; i++) Assert.True(Engine.Click("Faster"));
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static bool WaitUntil(Func<bool> done, float seconds)
    {
        // Counts frames of 0.02 s, so 30 s allows up to 1500; done is checked once more after the
        // loop.
        for (int frame = 0; frame < seconds / 0.02f && !done(); frame++) Engine.Frame();
        return done();
    }

    protected static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    protected static WayPointScript Target =>
        Field<WayPointScript>(Find("Locomotive").GetComponent<Train_LookToWayPoint>(), "currentTarget");

    protected static GameObject Drop(Vector3 position) =>
        UnityEngine.Object.Instantiate(UnityEngine.Object.FindObjectOfType<Asteriod_Controller>().asteroid, position, Quaternion.identity);
}
