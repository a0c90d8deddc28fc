/*
 * Calls the damage, item-drop and shield methods directly on the scene's directors, without
 * driving play.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The damage, item-drop and shield rules that play rests on.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void DamageClampsAtZero()
    {
        var director = One<damageDirector>();
        int hp = 30;
        // A 50 hit on 30 HP clamps to 0 instead of -20, a 10 hit leaves 20, and player damage
        // clamps the same way.
        director.EnemyDamageJuge(ref hp, 50);
        Assert.Equal(0, hp);
        hp = 30;
        director.EnemyDamageJuge(ref hp, 10);
        Assert.Equal(20, hp);
        hp = 30;
        director.PlayerDamageJuge(ref hp, 50);
        Assert.Equal(0, hp);
    }

    [Fact]
    public void ItemDropFollowsTheEnemyTag()
    {
        var director = One<ItemDirector>();
        // Calls ItemDrop on a temporary object with the given tag and takes the last
        // ItemController found. It checks that the item sits at the object's x of 100 and returns
        // the distinct tags in ordinal order.
        string[] Drops(string tag, int times)
        {
            var enemy = new GameObject(tag) { tag = tag };
            enemy.transform.position = new Vector3(100, 5, 0);
            var items = Enumerable.Range(0, times).Select(_ =>
            {
                director.ItemDrop(enemy);
                return Object.FindObjectsOfType<ItemController>().Last().gameObject;
            }).ToList();
            Assert.All(items, i => Assert.Equal(100, i.transform.position.x));
            return items.Select(i => i.tag).Distinct().OrderBy(t => t, StringComparer.Ordinal).ToArray();
        }
        Assert.Equal(new[] { "Item_coin" }, Drops("enemy_N", 1));
        // Tags with several possible drops are called 60 or 90 times so that every outcome shows
        // up.
        Assert.Equal(new[] { "Item_Point", "Item_coin" }, Drops("enemy_R", 60));
        Assert.Equal(new[] { "Item_Point", "Item_Shield", "Item_coin" }, Drops("enemy_SR", 90));
        Assert.Equal(new[] { "Item_Event" }, Drops("enemy_Boss", 1));
        Assert.Equal(new[] { "Item_coin" }, Drops("Untagged", 1));
    }

    [Fact]
    public void ShieldPickupsStopAtThePlayersCap()
    {
        var director = One<damageDirector>();
        for (int i = 0; i < 4; i++) director.Get_Item_Shield();
        // Four pickups still give only three shield gauges.
        Assert.Equal(3, Gauges("Shield").Length);
    }
}
