/*
 * Register hands StandIn one builder per scene name, and loading the test map runs TestMap, which
 * creates and connects the player, ground, slope trigger, camera, canvas UI, generators and
 * directors. Scripts receive their references through Set, which writes fields by name with
 * reflection. The helpers below each return one configured object for TestMap to pass on. Prefabs
 * hang under the Prefabs holder, whose inactive state keeps their scripts, physics and
 * FindObjectsOfType lookups off until a clone is made, while Menu and ClearText stay in static
 * fields for the status line.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes that the scripts load by name, in code, since scene files are not written:
/// the objects, their components, and the serialized fields set as Unity's editor would set them.
/// Prefabs are kept under an inactive holder.
/// </summary>
public static class Scenes
{
    public static GameObject Menu;
    public static GameObject ClearText;

    public static void Register()
    {
        StandIn.AddScene("testMapGameScene", TestMap);
        StandIn.AddScene("GameOver_Scene", () => new GameObject("GameOver").AddComponent<GameOverContoroller>());
    }

    static void TestMap()
    {
        var prefabs = Make("Prefabs");
        // The holder is made inactive before any prefab is added, so every prefab under it is
        // inactive in the hierarchy; a clone has no parent and copies only the prefab's own
        // activeSelf, which is true, so clones run.
        prefabs.SetActive(false);

        var player = Make("Player");
        player.tag = "Player";
        // With mass 1, gravity scale 3, drag 0.5 and a 1 by 2 box, the player standing on the
        // ground has its centre at y -1 + 1 = 0.
        Body(player, 1, 3, 0.5f, 1, 2);
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        var playerScript = player.AddComponent<playerController>();
        // This child sits one unit from the player and moves with it; because position scales by
        // the parent's scale, a player scale x of -1 puts it one unit to the left.
        var attackRange = Make("AttackRange", player, 1, 0);
        Circle(attackRange, 1);
        attackRange.AddComponent<AudioSource>();
        Set(attackRange.AddComponent<AttackRangeController>(), "player", player, "attackEffect", Make("AttackEffect", attackRange));
        Set(playerScript, "playerAttackRange", attackRange, "playerCenter", Make("Center", player));

        // Centred at x 240 and 500 wide, the ground spans x -10 to 490 with its top at y -1.5 +
        // 0.5 = -1; having no Rigidbody2D and no trigger, it is what bodies land on.
        var ground = Make("Ground", null, 240, -1.5f);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(500, 1);
        ground.AddComponent<groundContoroller>();
        // This 4 by 2 trigger covers x 16 to 20, so it reports bodies passing over it instead of
        // blocking them.
        var slope = Make("Slope", null, 18, 0);
        var slopeArea = slope.AddComponent<BoxCollider2D>();
        slopeArea.size = new Vector2(4, 2);
        slopeArea.isTrigger = true;
        slope.AddComponent<saka_Juge_Contoroller>();
        var camera = Make("Main Camera");
        camera.AddComponent<CameraController>();

        var canvas = Make("Canvas", null, 0, 0, true);
        // The counter prefabs sit at x -400 and -250, and the status line finds their instantiated
        // copies by the (Clone) name.
        Set(Make("ItemCount", canvas, 0, 0, true).AddComponent<Item_Count_UI_Direc>(), "canvas", canvas,
            "coin_UI_Prefab", Counter("CoinUI", prefabs, -400), "point_UI_Prefab", Counter("PointUI", prefabs, -250));
        ClearText = Make("GameClearText", canvas, 0, 0, true);
        ClearText.AddComponent<TextMeshProUGUI>();
        ClearText.AddComponent<AudioSource>();
        var clearDirector = ClearText.AddComponent<GameClearDirector>();
        Menu = Make("Menu", canvas, 0, 0, true);
        Menu.AddComponent<Image>();
        var button = Make("Button", Menu, 0, -50, true);
        button.AddComponent<Image>();
        Set(canvas.AddComponent<menyuDirector>(), "menyu_Imag", Menu, "button_1", button);

        var gaugeGenerator = Make("HPGaugeGenerator");
        Set(gaugeGenerator.AddComponent<HPGaugeGenerator>(), "canvas", canvas, "HPGauge_UI_Origin_Prefab", Gauge("HPGauge", prefabs),
            "HPGauge_UI_Variant", Gauge("HPGaugeVariant", prefabs), "ShieldGauge_Variant", Gauge("ShieldGauge", prefabs));
        var damage = Make("DamageDirector");
        Set(damage.AddComponent<damageDirector>(), "uICanvas", canvas, "HPGauge_Generator", gaugeGenerator);
        var itemGenerator = Make("ItemGenerator");
        Set(itemGenerator.AddComponent<ItemGenerator>(), "Item_1", Item("Item_coin", prefabs), "Item_2", Item("Item_Point", prefabs),
            "Item_3", Item("Item_Shield", prefabs), "Item_5", Item("Item_Event", prefabs));
        var itemDirector = Make("ItemDirector");
        Set(itemDirector.AddComponent<ItemDirector>(), "Item_Generator", itemGenerator);
        Set(clearDirector, "ItemDirector", itemDirector);
        var enemyGenerator = Make("EnemyGenerator");
        var enemies = enemyGenerator.AddComponent<enemy_Generator>();
        // i = 1 to 3 gives enemy_N, 4 to 6 enemy_R, 7 and 8 enemy_SR and 9 enemy_Boss; for
        // example, i = 7 fails i <= 6 and passes i <= 8. Each call builds a separate prefab.
        for (int i = 1; i <= 9; i++)
            Set(enemies, "enemy_" + i + "_Prefab", Enemy(i <= 3 ? "enemy_N" : i <= 6 ? "enemy_R" : i <= 8 ? "enemy_SR" : "enemy_Boss", prefabs));
        Anchor(enemyGenerator, 12, 1, 2, true);
        Anchor(enemyGenerator, 60, 2, 4, false);
        Box("Item_coin", 3);
        Box("Item_Point", 5);
        Box("Item_Shield", 7);

        var hub = Make("GameObject_Hub");
        hub.AddComponent<AudioSource>();
        Set(hub.AddComponent<GameObject_Hub_Contoroller>(), "main_Camera", camera, "damage_Director", damage,
            "item_Director_Prefab", itemDirector, "Enemy_Generatoor", enemyGenerator, "player_Object", player);
    }

    /// <summary>
    /// With ui set, the RectTransform replaces the Transform before parenting, so the new transform
    /// is the one placed under the parent, and x and y stay local coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool ui = false)
    {
        var gameObject = new GameObject(name);
        if (ui) gameObject.AddComponent<RectTransform>();
        gameObject.transform.SetParent(parent?.transform, false);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    // Sets serialized fields by name, as the editor's inspector does.
    static void Set(Component script, params object[] fields)
    {
        // Arguments alternate field name and value. GetField finds private fields of the script's
        // own type but not private fields declared on a base class, and an unknown name gives
        // null, so SetValue throws.
        for (int i = 0; i < fields.Length; i += 2)
            script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
    }

    static void Body(GameObject gameObject, float mass, float gravityScale, float drag, float width, float height)
    {
        var body = gameObject.AddComponent<Rigidbody2D>();
        body.mass = mass;
        body.gravityScale = gravityScale;
        body.drag = drag;
        gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    /// <summary>
    /// Every circle made here is a trigger, so it reports overlaps but never blocks or lands.
    /// </summary>
    static void Circle(GameObject gameObject, float radius)
    {
        var circle = gameObject.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        circle.isTrigger = true;
    }

    static GameObject Counter(string name, GameObject prefabs, float x)
    {
        var counter = Make(name, prefabs, x, 200, true);
        Make("Text", counter, 40, 0, true).AddComponent<TextMeshProUGUI>().text = "×0";
        return counter;
    }

    static GameObject Gauge(string name, GameObject prefabs)
    {
        var gauge = Make(name, prefabs, -400, 250, true);
        gauge.AddComponent<Image>();
        return gauge;
    }

    static GameObject Item(string tag, GameObject prefabs)
    {
        var item = Make(tag, prefabs);
        item.tag = tag;
        Body(item, 1, 1, 0, 0.5f, 0.5f);
        Circle(item, 0.5f);
        item.AddComponent<ParticleSystem>();
        item.AddComponent<AudioSource>();
        item.AddComponent<ItemController>();
        return item;
    }

    static GameObject Enemy(string tag, GameObject prefabs)
    {
        var enemy = Make(tag, prefabs);
        enemy.tag = tag;
        // NameToLayer gives enemy a number on its first call, so all enemies share one layer.
        enemy.layer = LayerMask.NameToLayer("enemy");
        Body(enemy, 5, 3, 2, 1, 2);
        enemy.AddComponent<AudioSource>();
        var range = Make("AttackRange", enemy, -1, 0);
        Circle(range, 1);
        Set(range.AddComponent<enemyAttacRangeController>(), "enemy", enemy, "enamyAttackEffect", Make("AttackEffect", range));
        Set(enemy.AddComponent<enemyController>(), "enemyAttackRange", range);
        return enemy;
    }

    static void Anchor(GameObject enemyGenerator, float x, int turn, int type, bool repeat)
    {
        var anchor = Make("EnemyAnchor", null, x, 0);
        anchor.AddComponent<SpriteRenderer>();
        var controller = anchor.AddComponent<create_enemy_AnchorPosition_Controller>();
        Set(controller, "enemy_Generator", enemyGenerator);
        controller.cre_turn = turn;
        controller.cre_type = type;
        controller.repeat_Flag = repeat;
    }

    static void Box(string tag, float x)
    {
        // Boxes have no Rigidbody2D, so their trigger reports only objects whose root has one,
        // such as the player.
        var box = Make("ItemBox", null, x, 0);
        box.tag = tag;
        box.AddComponent<BoxCollider2D>().isTrigger = true;
        box.AddComponent<Animator>();
        box.AddComponent<ParticleSystem>();
        box.AddComponent<Item_BoxController>();
    }
}
