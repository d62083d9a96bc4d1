/*
 * xUnit tests that drive the scene one frame per Scene.Play and check the player's velocity,
 * rotation, Moving flag, placed poles and the camera's position. xUnit builds a new instance for
 * each test, so the constructor reloads the scene and each test starts from a fresh player and
 * camera. Input is static but Play overwrites both axes and clears keys, so no input carries over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    Rigidbody2D Body => Scene.player.GetComponent<Rigidbody2D>();
    bool Moving => Scene.player.GetComponent<Animator>().bools["Moving"];

    public GameTests() => Scene.Load();

    [Theory]
    [InlineData("1 0", 5, 0, -90)]
    [InlineData("-1 -1", -5, -5, 135)]
    [InlineData("0 1", 0, 5, 0)]
    public void MovesAndFacesTheInput(string line, float x, float y, float rotation)
    {
        Scene.Play(line);
        Assert.Equal((x, y), (Body.velocity.x, Body.velocity.y));
        Assert.Equal(rotation, Body.rotation);
        Assert.True(Moving);
    }

    [Fact]
    public void InputInsideTheDeadzoneStopsThePlayer()
    {
        Scene.Play("1 0");
        Scene.Play("0.005 -0.005");
        Assert.False(Moving);
        Assert.Equal(0f, Body.velocity.x);
    }

    [Fact]
    public void PlacesOnePoleAFrameWhileEIsHeld()
    {
        Scene.Play("1 0");
        Scene.Play("1 0 E");
        // Physics runs before Update, so a pole placed this frame should match the position read
        // right after Play.
        var first = Scene.player.transform.position;
        Scene.Play("1 0 E");
        var second = Scene.player.transform.position;
        Scene.Play("1 0");
        // Skip(1) drops the template pole that Scene.Load added to the scene.
        var placed = GameObject.scene.Where(o => o.name == "PowerPole").Skip(1).Select(o => o.transform.position);
        Assert.Equal(new[] { first, second }, placed);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Scene.Play("1 1");
        Scene.Play("-1 0");
        var player = Scene.player.transform.position;
        Assert.Equal(new Vector3(player.x, player.y, -10), Scene.camera.transform.position);
    }
}
