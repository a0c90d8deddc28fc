/*
 * Runs the game headlessly from standard input. It registers the scene builders and requests the
 * test map. Each later line becomes a set of held KeyCodes and a repeat count, StandIn advances
 * that many frames, and Status prints the time, scene, player, camera, gauges, counters, enemies,
 * items, menu and clear text. Status finds objects with FindObjectsOfType, so only objects active
 * in the hierarchy appear.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Each line of standard input is the KeyCode names held for one frame, optionally ending in xN to hold
// them for N frames; after each line one status line tells what the screen shows.
Scenes.Register();
SceneManager.LoadScene("testMapGameScene");
// LoadScene only records the name, and this empty frame builds the test map at its end, so the
// scene's scripts get Start on the first input frame.
StandIn.Frame();
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    int frames = 1;
    // A last word such as x30 holds the keys for 30 frames; x0 or a negative count runs no frame
    // but still prints a status line.
    if (words.Count > 0 && words[^1].StartsWith('x') && int.TryParse(words[^1].Substring(1), out var count))
    {
        frames = count;
        words.RemoveAt(words.Count - 1);
    }
    var keys = words.Select(Enum.Parse<KeyCode>).ToArray();
    for (int i = 0; i < frames; i++) StandIn.Frame(keys);
    Console.WriteLine(Status());
}

static string Status()
{
    var status = "t=" + N(Time.time) + " scene=" + StandIn.SceneName;
    if (StandIn.SceneName != "testMapGameScene") return status;
    var player = Object.FindObjectsOfType<playerController>()[0].transform;
    var camera = Object.FindObjectsOfType<CameraController>()[0].transform;
    var images = Object.FindObjectsOfType<Image>().OrderBy(i => i.transform.position.x).ToList();
    var texts = Object.FindObjectsOfType<TextMeshProUGUI>();
    // Only instantiated counters end in (Clone), and - means no such counter text is active.
    string Count(string counter) => texts.FirstOrDefault(t => t.transform.parent?.gameObject.name == counter + "(Clone)")?.text ?? "-";
    var clear = Scenes.ClearText.GetComponent<TextMeshProUGUI>();
    return status + " player=" + P(player.position) + " face=" + N(player.localScale.x) + " camera=" + P(camera.position)
        + " gauges=" + List(images.Where(i => i.gameObject.name.StartsWith("HP")).Select(i => N(i.fillAmount)))
        + " shields=" + List(images.Where(i => i.gameObject.name.StartsWith("Shield")).Select(i => N(i.fillAmount)))
        + " coins=" + Count("CoinUI") + " points=" + Count("PointUI")
        + " enemies=" + List(Object.FindObjectsOfType<enemyController>().Select(e => e.gameObject.tag + ":" + e.Nawhp + "@" + P(e.transform.position)))
        + " items=" + List(Object.FindObjectsOfType<ItemController>().Select(i => i.gameObject.tag + "@" + P(i.transform.position)))
        + " menu=" + (Scenes.Menu.activeSelf ? "on" : "off")
        + " clear=" + (clear.enabled ? clear.text.Replace("\n", "\\n") : "-");
}

// The invariant culture and two decimals give the same text on any locale, so 1/60 prints as 0.02.
static string N(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

static string P(Vector3 v) => "(" + N(v.x) + "," + N(v.y) + ")";

static string List(IEnumerable<string> parts) => parts.Any() ? string.Join(",", parts) : "-";
