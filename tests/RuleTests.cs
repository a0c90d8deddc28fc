using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules that the jobs rest on, grouped.</summary>
public class RuleTests
{
    [Fact]
    public void DamageClampsAtZero()
    {
        var director = new GameObject("DamageDirector").AddComponent<damageDirector>();
        int hp = 30;
        director.EnemyDamageJuge(ref hp, 50);
        Assert.Equal(0, hp);
        hp = 30;
        director.EnemyDamageJuge(ref hp, 10);
        Assert.Equal(20, hp);
    }
}
