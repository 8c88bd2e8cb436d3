/*
 * Drives the game through Program: each test rebuilds the scene with Program.Build, feeds input
 * lines to Program.Play, each running one 0.25 s frame, and checks positions, velocities, tags,
 * object counts and console output. Scene, Input and Time are static, so Time.time carries over
 * between tests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void Spawning()
    {
        // A spawnTime shorter than a frame gives a target every frame.
        GameManager manager = Program.Build()[0].GetComponent<GameManager>();
        Program.Set(manager, "spawnTime", 0.1f);
        for (int i = 0; i < 1000; i++) Program.Play("");
        var points = Scene.objects.Skip(2).Where(t => t.GetComponent<PhysicsTest>().gameManager == manager && t.tag == StringRepo.TargetTag)
            .Select(t => t.transform.position).ToList();
        Assert.Equal(1000, points.Count);
        Assert.All(points, p => Assert.True(Math.Abs(p.x) is >= 2 and <= 5 && Math.Abs(p.y) is >= 1 and <= 3));
        // With mirroring on both axes, each sign should land about half the time; 400 to 600 of
        // 1000 allows for random spread.
        Assert.InRange(points.Count(p => p.x < 0), 400, 600);
        Assert.InRange(points.Count(p => p.y < 0), 400, 600);
    }

    [Fact]
    public void KickClickHitAndCount()
    {
        Rigidbody ball = Program.Build()[1].GetComponent<Rigidbody>();
        Program.Play("click 400 300");
        Rigidbody target = Scene.objects[2].GetComponent<Rigidbody>();
        Assert.Equal((Vector3.zero, new Vector3(0, 0, 2), new Vector3(2, 0, 0)), (ball.velocity, ball.angularVelocity, target.velocity));
        Program.Play("click 400 0");
        Assert.Equal(new(0, -20, 0), ball.velocity);

        ball.constraints = RigidbodyConstraints.FreezeAll;
        System.IO.StringWriter output = new();
        Console.SetOut(output);
        Program.Play("hit");
        Assert.Equal((new Vector3(0, 2, 0), Vector3.zero, RigidbodyConstraints.None, new Vector3(0, 2, 0)),
            (ball.velocity, ball.angularVelocity, ball.constraints, target.velocity));
        Assert.Equal(3, Scene.objects.Count);
        Program.Play("");
        Assert.Equal(2, Scene.objects.Count);
        Program.Play("S");
        Assert.Equal("1\n1\n", output.ToString());
        Program.Set(ball.GetComponent<PhysicsTest>(), "useOnCollision", false);
        Program.Play("hit");
        // The hit target was removed, so index 2 is a later spawn; the test expects it to keep (2,
        // 0, 0) once the ball's useOnCollision is off.
        Assert.Equal(new(2, 0, 0), Scene.objects[2].GetComponent<Rigidbody>().velocity);
    }
}
