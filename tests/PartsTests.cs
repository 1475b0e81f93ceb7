/*
 * Tests the building blocks under the game one at a time: movement and steering bases, timers,
 * score keeping, entity lists with their ID counter, collision checks between hit boxes and hurt
 * boxes, terrain probes, random stage points, player lookup, gravity settings and an animation
 * flag. Most tests start from Host.Clear with bare game objects. Tests that need stage data, the
 * players or the terrain layer start from Example.Start. The private helpers at the end build
 * vectors as arrays, 1x1 terrain blocks and 1x1 entities with collision boxes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The parts that the jobs rest on: motion bases, timers, entity lists, probes and lookups.
/// </summary>
public class PartsTests
{
    [Fact]
    public void CGameObject3CapsTheSpeedThenDampsAndRoundsIt()
    {
        Host.Clear();
        CGameObject3 mover = new GameObject("Mover").AddComponent<CGameObject3>();
        mover.initMaxSpeed = 5.0f;
        mover.initFriction = 0.5f;
        // The first frame applies initMaxSpeed and initFriction before any velocity is set.
        Play.Frames(1);

        // The vector (6, 8) has length 10, twice the speed cap of 5. The expected result after one
        // frame is (1.5, 4).
        mover.SetVel(6.0f, 8.0f, 0.0f);
        Play.Frames(1);
        Assert.Equal(new[] { 1.5f, 4.0f, 0.0f }, Parts(mover.GetMoveVector()));

        // Small uneven values with a tiny acceleration check the two-decimal rounding: (0.333,
        // 0.1234) plus 0.01 in y must come out as (0.17, 0.13).
        mover.SetVel(0.333f, 0.1234f, 0.0f);
        mover.SetAccel(0.0f, 0.01f, 0.0f);
        Play.Frames(1);
        Assert.Equal(new[] { 0.17f, 0.13f, 0.0f }, Parts(mover.GetMoveVector()));

        mover.SetPos(new Vector3(2.0f, 3.0f, 0.0f));
        Assert.Equal(new[] { 2.0f, 3.0f, 0.0f }, Parts(mover.GetPos()));
    }

    [Fact]
    public void SteeringSeeksAndFleesWithinTheForceCap()
    {
        Host.Clear();
        CSteeredGameObject steered = new GameObject("Steered").AddComponent<CSteeredGameObject>();
        // With mass 2, one Seek toward x = 10 must give an x velocity of exactly 0.5 after one
        // update.
        steered._mass = 2.0f;

        steered.Seek(new Vector3(10.0f, 0.0f, 0.0f));
        steered.APIUpdate();
        Assert.Equal(new[] { 0.5f, 0.0f, 0.0f }, Parts(steered.GetVel()));
        Assert.True(steered.GetX() > 0.0f);

        // The force was used up: without a new Seek the velocity stays.
        steered.APIUpdate();
        Assert.Equal(0.5f, steered.GetVelX());

        // A Flee from the same point cancels the 0.5, leaving an x velocity of 0 to four decimals.
        steered.Flee(new Vector3(10.0f, 0.0f, 0.0f));
        steered.APIUpdate();
        Assert.Equal(0.0f, steered.GetVelX(), 4);

        // Fleeing also damps a sideways velocity instead of adding to it.
        steered.SetVel(0.0f, 0.5f, 0.0f);
        steered.Flee(new Vector3(10.0f, steered.GetY(), 0.0f));
        steered.APIUpdate();
        Assert.True(steered.GetVelX() < 0.0f && steered.GetVelY() < 0.5f);
    }

    [Fact]
    public void TimersCountGameTimeAndRealTime()
    {
        Host.Clear();
        new GameObject("MANAGERS").AddComponent<CMain>().InitializeManagers();
        // The time scale of 2 applies to the game-time timers but not to CRealTimeCounter.
        Time.timeScale = 2.0f;
        CRealTimeCounter counter = new CRealTimeCounter();
        CChrono chrono = new CChrono(1.0f);
        CAngleClock clock = new CAngleClock(90.0f);

        for (int i = 0; i < 29; i++)
        {
            counter.Tick();
            chrono.Tick();
            clock.Tick();
        }
        // After 29 ticks the one-second chrono has not lapped. The thirtieth tick completes it.
        Assert.False(chrono.Lap());
        chrono.Tick();
        counter.Tick();
        clock.Tick();
        // Half a second of real time is a second of game time at a time scale of 2.
        Assert.Equal(0.5f, counter.GetTime(), 4);
        Assert.True(chrono.Lap());
        // Lap reports true once per completed period. A second call right away returns false.
        Assert.False(chrono.Lap());
        Assert.Equal(90.0f, clock.CurrentTime, 2);
        Assert.Equal(1.0f, clock.Sin, 4);
        // At 90 degrees Sin is 1 and Sign is -1. After 80 more ticks the clock is at 330 degrees
        // and Sign is 1.
        Assert.Equal(-1.0f, clock.Sign);

        for (int i = 0; i < 80; i++)
            clock.Tick();
        Assert.Equal(330.0f, clock.CurrentTime, 2);
        Assert.Equal(1.0f, clock.Sign);
        for (int i = 0; i < 20; i++)
            clock.Tick();
        // Twenty more ticks reach 390 degrees, which wraps to 30.
        Assert.Equal(30.0f, clock.CurrentTime, 2);
    }

    [Fact]
    public void ScoresAddUpAndTheHighestPlayerWinsTies()
    {
        Host.Clear();
        CScoreManager scores = new GameObject("Scores").AddComponent<CScoreManager>();
        // With no scores at all, the highest player is 0.
        Assert.Equal(0, scores.GetHighestPlayer());

        scores.SetScore(2, 3);
        scores.SetScore(4, 1);
        // SetScore adds to the existing score, so player 4 ends with 1 + 2 = 3 and the total is 3
        // + 3 = 6. Players 2 and 4 tie, and the expected highest player is 1.
        scores.SetScore(4, 2);
        Assert.Equal(3, scores.GetScore(4));
        Assert.Equal(6, scores.GetGlobalScore());
        Assert.Equal(1, scores.GetHighestPlayer());

        // ResetScore clears every player and the total.
        scores.ResetScore();
        Assert.Equal(0, scores.GetGlobalScore());
        Assert.Equal(0, scores.GetScore(2));
    }

    [Fact]
    public void EntityListsUpdateRemoveTheDeadAndClear()
    {
        Example.Start();
        CEnemyManager enemies = new GameObject("Enemies").AddComponent<CEnemyManager>();
        CWorldEntity first = MakeEntity(new Vector3(100.0f, 100.0f, 0.0f), CollisionBoxType.HITBOX);
        CWorldEntity second = MakeEntity(new Vector3(100.0f, 100.0f, 0.0f), CollisionBoxType.HITBOX);
        enemies.RegisterWorldEntity(first);
        enemies.RegisterWorldEntity(second);
        // A velocity of 60 moves the entity from x = 100 to 101 in one APIUpdate, so one update
        // step is 1/60 s.
        second.SetVel(60.0f, 0.0f, 0.0f);

        first.SetDead(true);
        // The update drops the dead entity from the list, and the next frame destroys its object.
        enemies.APIUpdate();
        Assert.Equal(new[] { second }, enemies.GetObjectList());
        Assert.Equal(101.0f, second.GetX(), 3);
        Play.Frames(1);
        Assert.True(first == null);

        // Clear empties the list and marks the remaining entity dead. Its object is then destroyed
        // on the next frame.
        enemies.Clear();
        Assert.Empty(enemies.GetObjectList());
        Assert.True(second.IsDead());
        Play.Frames(1);
        Assert.True(second == null);

        CIDManagement ids = new CIDManagement();
        // IDs start at 0 and go up by one. Reset starts them again from 0.
        Assert.Equal(new[] { 0, 1 }, new[] { ids.GenerateID(), ids.GenerateID() });
        ids.Reset();
        Assert.Equal(0, ids.GenerateID());
    }

    [Fact]
    public void OnlyHandlersThatCheckEnemiesAreHitByAnEnemysActiveHitBox()
    {
        Example.Start();
        CEnemyManager enemies = new GameObject("Enemies").AddComponent<CEnemyManager>();
        CWorldEntity enemy = MakeEntity(new Vector3(100.5f, 100.0f, 0.0f), CollisionBoxType.HITBOX);
        enemy.SetDirX(-1.0f);
        enemies.RegisterWorldEntity(enemy);
        // Both hurt-box handlers overlap the enemy's hit box, but only ENEMY_ALL is meant to be
        // hit.
        CCollisionHandler all = MakeEntity(new Vector3(100.0f, 100.0f, 0.0f), CollisionBoxType.HURTBOX).GetCollisionHandler();
        all._handlerType = HandlerType.ENEMY_ALL;
        CCollisionHandler standard = MakeEntity(new Vector3(100.0f, 100.0f, 0.0f), CollisionBoxType.HURTBOX).GetCollisionHandler();
        standard._handlerType = HandlerType.ENEMY_STANDARD;

        CollisionHitInfo hit = all.CheckCollision();
        Assert.True(hit.HasHit);
        // HitDir matches the enemy's facing set by SetDirX(-1).
        Assert.Equal(-1.0f, hit.HitDir);
        Assert.False(standard.CheckCollision().HasHit);

        // An inactive hit box does not hit. Once the handler ignores collisions, even an active
        // box does not hit.
        enemy.GetCollisionHandler().GetHitBoxes()[0]._isActive = false;
        Assert.False(all.CheckCollision().HasHit);
        all.SetIgnoreCollisions(true);
        enemy.GetCollisionHandler().GetHitBoxes()[0]._isActive = true;
        Assert.False(all.CheckCollision().HasHit);

        // An enemy that checks enemies is not hit by its own hit box over its own hurt box.
        CWorldEntity self = MakeEntity(new Vector3(200.0f, 200.0f, 0.0f), CollisionBoxType.HURTBOX, CollisionBoxType.HITBOX);
        self.GetCollisionHandler()._handlerType = HandlerType.ENEMY_ALL;
        enemies.RegisterWorldEntity(self);
        Assert.False(self.GetCollisionHandler().CheckCollision().HasHit);
    }

    [Fact]
    public void ProbesAndLookupsFindTerrainPointsAndPlayers()
    {
        Example.Start();
        GameObject probe = new GameObject("Probe");
        probe.transform.position = new Vector3(100.0f, 100.0f, 0.0f);
        probe.AddComponent<BoxCollider2D>().size = new Vector2(2.0f, 2.0f);
        CTerrainCollisionBox box = new CTerrainCollisionBox(probe, "TerrainCollision");
        // A one-way platform block just below the probe's centre does not count as a hit for
        // Raycast8Way.
        GameObject oneWay = Terrain(new Vector3(100.0f, 99.2f, 0.0f));
        oneWay.tag = "OneWayPlatform";
        Assert.False(box.Raycast8Way());
        // The block at x = 98.9 spans 98.4 to 99.4, so its right edge, x = 99.4, is the reported
        // hit point, level with the probe at y = 100.
        Terrain(new Vector3(98.9f, 100.0f, 0.0f));
        Assert.True(box.Raycast8Way());
        Assert.Equal(99.4f, box.GetLastHitPos().x, 3);
        Assert.Equal(100.0f, box.GetLastHitPos().y, 3);

        StageManager stage = CLevelManager.Inst.stageArray[0];
        List<float> points = new List<float>();
        // Over 60 samples, two points in a row are never the same, and only x values -3, 0 and 3
        // are ever returned.
        for (int i = 0; i < 60; i++)
            points.Add(stage.GetRandomPoint().x);
        for (int i = 1; i < points.Count; i++)
            Assert.NotEqual(points[i - 1], points[i]);
        Assert.Equal(new[] { -3.0f, 0.0f, 3.0f }, new SortedSet<float>(points));

        GameObject fox = CLevelManager.Inst.GetPlayers()[0].gameObject;
        Assert.Same(fox, CHelper.FindPlayer());
        Assert.True(CHelper.IsPlayer(fox));
        Assert.False(CHelper.IsPlayer(oneWay));

        // Low gravity wins while it is on; setting Gravity changes the normal value.
        PhysicsManager.UseLowGravity = true;
        PhysicsManager.Gravity = -50.0f;
        Assert.Equal(-40.0f, PhysicsManager.Gravity);
        PhysicsManager.UseLowGravity = false;
        Assert.Equal(-50.0f, PhysicsManager.Gravity);
        Assert.Equal(-30.0f, PhysicsManager.UnderwaterGravity);

        CAnimatorHelper animation = fox.AddComponent<CAnimatorHelper>();
        // The finished flag is true on the first read only, so the second read sees false.
        animation.SetAnimationFinished();
        Assert.True(animation.HasCurrentAnimFinished);
        Assert.False(animation.HasCurrentAnimFinished);
    }

    /// <summary>
    /// Assert.Equal compares arrays element by element, so turning a vector into an array gives
    /// exact per-axis checks.
    /// </summary>
    private static float[] Parts(Vector3 v)
    {
        return new[] { v.x, v.y, v.z };
    }

    /// <summary>
    /// A 1x1 block on the terrain layer.
    /// </summary>
    private static GameObject Terrain(Vector3 position)
    {
        GameObject terrain = new GameObject("Terrain");
        terrain.layer = LayerMask.NameToLayer("TerrainCollision");
        terrain.transform.position = position;
        // A BoxCollider2D added in code has the default size of 1x1 in Unity.
        terrain.AddComponent<BoxCollider2D>();
        return terrain;
    }

    /// <summary>
    /// A 1x1 entity with an active box of each of those types and a collision handler.
    /// </summary>
    private static CWorldEntity MakeEntity(Vector3 position, params CollisionBoxType[] types)
    {
        GameObject go = new GameObject("Entity");
        go.transform.position = position;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Renderer>();
        foreach (CollisionBoxType type in types)
        {
            // Each listed type gets its own active CCollisionBox. Repeating a type gives more than
            // one box of that type.
            CCollisionBox box = go.AddComponent<CCollisionBox>();
            box._boxType = type;
            box._isActive = true;
        }
        go.AddComponent<CCollisionHandler>();
        return go.AddComponent<CWorldEntity>();
    }
}
