/*
 * Drives the loaded scene frame by frame with keys held, and checks how the scripts play together.
 * It covers scene wiring, walking, jumping, slopes, falling, the camera, enemy spawns, gauge
 * damage, attacks, pickups, game clear, game over and the menu. Each test starts from the scene
 * that the SceneTest constructor loads. It moves the player or enemies with Place, advances time
 * with Run or Until, and then reads components found by One, Enemy, Gauges or Counter. Every Until
 * result is asserted first, so later checks rely only on a state that was actually reached.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Plays the game through the scripts as the scene joins them.</summary>
public class GameplayTests : SceneTest
{
    [Fact]
    public void StartLinksTheSceneAndBuildsThreeGauges()
    {
        var damage = One<damageDirector>();
        var items = One<ItemDirector>();
        var enemies = One<enemy_Generator>();
        Assert.Same(player.PlayerCenter, One<CameraController>().PlayerCenter);
        Assert.Same(player.gameObject, damage.Player);
        Assert.Same(damage.gameObject, items.Damage_Director);
        Assert.Same(One<Item_Count_UI_Direc>().gameObject, items.UI_Item_Count);
        Assert.Same(player.gameObject, enemies.PlayerObject);
        Assert.Same(items.gameObject, enemies.Item_Director_Prefab);
        Assert.Same(damage.gameObject, enemies.Damage_Director);
        Assert.Same(damage.gameObject, player.Damage_Director);
        Assert.Same(items.gameObject, player.Item_Director);
        var gauges = Gauges("HP");
        Assert.Equal(3, gauges.Length);
        // Gauges sorts by x, so both differences are positive, and equal steps of 120 mean the
        // three HP gauges sit evenly spaced from left to right.
        Assert.Equal(120, gauges[1].transform.position.x - gauges[0].transform.position.x);
        Assert.Equal(120, gauges[2].transform.position.x - gauges[1].transform.position.x);
    }

    [Fact]
    public void WalkRunAndLetGo()
    {
        Place(player, 100);
        // One frame with D and Return held leaves the x velocity at 0, so the attack key is
        // expected to stop walking in that frame.
        Run(1, KeyCode.D, KeyCode.Return);
        Assert.Equal(0, Body.velocity.x);
        Run(120, KeyCode.D);
        Assert.True(player.transform.position.x > 105);
        Assert.Equal(1, player.transform.localScale.x);
        // A localScale.x of 1 means the player faces right, and after 120 frames of walking the
        // speed is expected to settle between 15 and 20.5.
        Assert.InRange(Body.velocity.x, 15, 20.5f);
        Run(120, KeyCode.D, KeyCode.LeftShift);
        float running = Body.velocity.x;
        Assert.True(running > 25);
        Run(1);
        // One frame with no key held is expected to cut the speed to 45 to 50 percent, so a
        // running speed of 30 drops to between 13.5 and 15.
        Assert.InRange(Body.velocity.x, running * 0.45f, running * 0.5f);
        Run(1, KeyCode.LeftArrow);
        // LeftArrow alone flips localScale.x to -1, so the player turns to face left.
        Assert.Equal(-1, player.transform.localScale.x);
    }

    [Fact]
    public void JumpRisesFromTheGroundOnly()
    {
        Run(1, KeyCode.Space);
        Run(10);
        Assert.True(player.transform.position.y > 1);
        float rising = Body.velocity.y;
        Run(1, KeyCode.Space);
        // A second Space press in the air adds no lift, because the y velocity only keeps falling.
        Assert.True(Body.velocity.y < rising);
        Run(90);
        // After 90 more frames the player is back at y 0, to two decimals, with Ground_Flag set.
        Assert.Equal(0, player.transform.position.y, 2);
        Assert.True(player.Ground_Flag);
    }

    [Fact]
    public void WalkingOnTheSlopeSetsTheVelocity()
    {
        Place(player, 10);
        Assert.True(Until(() => player.Saka_Flag, 120, KeyCode.D));
        Run(1, KeyCode.D);
        // This is the frame after Saka_Flag is first set, and its x velocity must lie between 6.5
        // and 20/3, about 6.67.
        Assert.InRange(Body.velocity.x, 6.5f, 20f / 3);
    }

    [Fact]
    public void FallingPastTheEndPutsThePlayerBackAtTheOrigin()
    {
        Place(player, 495);
        // x 495 is past the ground, so the player falls below y -5, is moved back to x 0, and
        // lands at y 0 within ten frames.
        Assert.True(Until(() => player.transform.position.y < -5, 120));
        Assert.True(Until(() => player.transform.position.x == 0, 120));
        Run(10);
        Assert.Equal(0, player.transform.position.y, 2);
    }

    [Fact]
    public void CameraFollowsThePlayerUntilTheEdge()
    {
        var camera = One<CameraController>().transform;
        Place(player, 100);
        Run(1);
        Assert.Equal(100, camera.position.x);
        Place(player, 486, 3);
        Run(1);
        // With the player at x 486 the camera's x stays at 100, while its y still follows the
        // player to 3.
        Assert.Equal(100, camera.position.x);
        Assert.Equal(3, camera.position.y);
    }

    [Fact]
    public void AnchorsSpawnOneEnemyPerWindow()
    {
        Place(player, 200);
        Run(30);
        var enemy = Enemy("enemy_R");
        Assert.Equal(40, enemy.Nawhp);
        Assert.Equal(12, enemy.transform.position.x);
        Assert.Equal(350, Enemy("enemy_Boss").Nawhp);
        // After 19 × 60 frames there is still only one enemy_R, and 90 more frames bring a second
        // one.
        Run(19 * 60);
        Assert.Single(Object.FindObjectsOfType<enemyController>(), e => e.gameObject.tag == "enemy_R");
        Run(90);
        Assert.Equal(2, Object.FindObjectsOfType<enemyController>().Count(e => e.gameObject.tag == "enemy_R"));
    }

    [Fact]
    public void EnemyHitsDrainTheCurrentGaugeThenTheNext()
    {
        Run(20);
        var gauges = Gauges("HP");
        // The enemy is placed 1.5 units right of x 0, next to the player, and each hit is expected
        // to take 0.2 from the rightmost gauge.
        Place(Enemy("enemy_R"), 1.5f);
        Assert.True(Until(() => gauges[2].fillAmount < 1, 600));
        Assert.Equal(0.8f, gauges[2].fillAmount, 3);
        // An empty gauge is destroyed, so Unity's == null holds for it. Only then does the middle
        // gauge start to lose fill, while the left gauge stays full.
        Assert.True(Until(() => gauges[2] == null, 1800));
        Assert.Equal(1, gauges[1].fillAmount);
        Assert.True(Until(() => gauges[1].fillAmount < 1, 600));
        Assert.Equal(0.8f, gauges[1].fillAmount, 3);
        Assert.Equal(1, gauges[0].fillAmount);
    }

    [Fact]
    public void AttackTakesHpKnocksBackAndDefeats()
    {
        Run(20);
        var enemy = Enemy("enemy_R");
        Place(enemy, 1.5f);
        Run(1, KeyCode.Return);
        // One attack frame takes 10 HP, from 40 to 30, and pushes the enemy right.
        Assert.Equal(30, enemy.Nawhp);
        Assert.True(enemy.GetComponent<Rigidbody2D>().velocity.x > 0);
        Run(10);
        // With 10 HP left the next hit defeats the enemy. The item it drops appears at the enemy's
        // last x, and the enemy is gone within 10 frames.
        enemy.Nawhp = 10;
        Place(enemy, 1.5f);
        Run(1, KeyCode.Return);
        var stood = enemy.transform.position;
        Run(1);
        Assert.Equal(stood.x, One<ItemController>().transform.position.x);
        Run(10);
        Assert.True(enemy == null);
    }

    [Fact]
    public void PickupsCountRaiseAttackAndShieldOncePerBox()
    {
        Run(20);
        var enemy = Enemy("enemy_R");
        Place(enemy, 300);
        // The enemy is moved to x 300, out of the way, so walking right past x 8 is expected to
        // give one coin, one point, attack 15 and a single shield gauge.
        Assert.True(Until(() => player.transform.position.x > 8, 120, KeyCode.D));
        Run(5);
        Assert.Equal("×1", Counter("CoinUI"));
        Assert.Equal("×1", Counter("PointUI"));
        Assert.Equal(15, player.PlayerAttackDamage);
        var shield = Assert.Single(Gauges("Shield"));
        Assert.True(Until(() => Body.velocity.x <= 0, 300, KeyCode.A));
        Run(1);
        Place(enemy, player.transform.position.x + 1.5f);
        // With the enemy 1.5 units to the right, the shield loses 0.2 while every HP gauge stays
        // full.
        Assert.True(Until(() => shield.fillAmount < 1, 600));
        Assert.Equal(0.8f, shield.fillAmount, 3);
        Assert.All(Gauges("HP"), g => Assert.Equal(1, g.fillAmount));
        Assert.True(Until(() => player.transform.position.x < 2, 600, KeyCode.A));
        Run(5);
        // Walking back over the same ground leaves the coin count at ×1, so each pickup pays only
        // once.
        Assert.Equal("×1", Counter("CoinUI"));
    }

    [Fact]
    public void BossDropPickedUpShowsGameClearWithTheScore()
    {
        Run(20);
        Place(Enemy("enemy_R"), 300);
        Assert.True(Until(() => player.transform.position.x > 8, 120, KeyCode.D));
        var boss = Enemy("enemy_Boss");
        boss.Nawhp = 10;
        Place(boss, player.transform.position.x + 1.5f);
        Run(1, KeyCode.Return);
        Assert.Equal(0, boss.Nawhp);
        var text = Scenes.ClearText.GetComponent<TextMeshProUGUI>();
        // Boss HP of 10 falls to 0 in one attack. Walking right then collects the drop until the
        // clear text is enabled, showing score 100.
        Assert.True(Until(() => text.enabled, 300, KeyCode.D));
        Assert.Equal("Game Clear \nscore:100", text.text);
        Run(30);
        // An AudioSource time past 0.4 after 30 frames shows that the clear sound is playing.
        Assert.True(Scenes.ClearText.GetComponent<AudioSource>().time > 0.4f);
    }

    [Fact]
    public void DrainedGaugesEndTheGameAndReturnRestarts()
    {
        Run(20);
        Place(Enemy("enemy_R"), 300);
        Place(Enemy("enemy_Boss"), 3);
        // A boss standing next to the player drains every gauge within 3600 frames and loads
        // GameOver_Scene. Return then reloads testMapGameScene.
        Assert.True(Until(() => StandIn.SceneName == "GameOver_Scene", 3600));
        Run(1, KeyCode.Return);
        Assert.Equal("testMapGameScene", StandIn.SceneName);
    }

    [Fact]
    public void EscapeShowsAndHidesTheMenu()
    {
        Run(1, KeyCode.Escape);
        // An empty frame follows each Escape press before activeSelf is read.
        Run(1);
        Assert.True(Scenes.Menu.activeSelf);
        Run(1, KeyCode.Escape);
        Run(1);
        Assert.False(Scenes.Menu.activeSelf);
    }

    /// <summary>
    /// Reads the text of the first TextMeshProUGUI whose parent is the named UI object's clone,
    /// such as CoinUI(Clone).
    /// </summary>
    static string Counter(string name) =>
        Object.FindObjectsOfType<TextMeshProUGUI>().First(t => t.transform.parent?.gameObject.name == name + "(Clone)").text;
}
