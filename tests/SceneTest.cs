using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads testMapGameScene through the example's builders before each test, and drives frames with
/// keys held.
/// </summary>
public abstract class SceneTest
{
    protected readonly playerController player;

    protected SceneTest()
    {
        Scenes.Register();
        SceneManager.LoadScene("testMapGameScene");
        Run(3);
        player = One<playerController>();
    }

    protected Rigidbody2D Body => player.GetComponent<Rigidbody2D>();

    protected static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++) StandIn.Frame(keys);
    }

    // Runs frames until done() holds, at most the given number.
    protected static bool Until(Func<bool> done, int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames && !done(); i++) StandIn.Frame(keys);
        return done();
    }

    protected static T One<T>() where T : Object => Object.FindObjectsOfType<T>()[0];

    protected static enemyController Enemy(string tag) => Object.FindObjectsOfType<enemyController>().First(e => e.gameObject.tag == tag);

    // The HP or shield gauge images on the canvas, left to right.
    protected static Image[] Gauges(string name) =>
        Object.FindObjectsOfType<Image>().Where(i => i.gameObject.name.StartsWith(name)).OrderBy(i => i.transform.position.x).ToArray();

    protected static void Place(Component component, float x, float y = 0) => component.transform.position = new Vector3(x, y, 0);
}
