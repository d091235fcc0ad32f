/*
 * xUnit tests for the character, checkpoint, water and fader scripts. The constructor builds a
 * fresh player for each test, sends Start and sets the static frame time, then each test drives
 * one script through SendMessage or StartCoroutine and asserts the resulting values. Time is
 * static, so a value one test sets, such as Time.time, stays set for the others.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets._2D;
using Xunit;

public class ScriptTests
{
    readonly GameObject player = new GameObject { tag = "Player" };
    readonly CharacterManager character;

    // Scale 1, mass 1, jump force 400; a rain hit adds 0.5, 1, 100.
    public ScriptTests()
    {
        player.AddComponent<Rigidbody2D>().mass = 1;
        player.AddComponent<SpriteRenderer>().flipX = true;
        player.AddComponent<PlatformerCharacter2D>().m_JumpForce = 400;
        player.AddComponent<Collider2D>();
        character = player.AddComponent<CharacterManager>();
        character.growthScale = character.growthMass = character.shrinkScale = character.shrinkMass = 1;
        character.maxScale = character.MaxMass = 4;
        character.jumpForceRate = 100; character.maxJumpForce = 500; character.minJumpForce = 400;
        player.SendMessage("Start");
        Time.deltaTime = 0.5f;
    }

    (float, float, float) ScaleMassJumpForce() =>
        (player.transform.localScale.y, player.GetComponent<Rigidbody2D>().mass, player.GetComponent<PlatformerCharacter2D>().m_JumpForce);

    [Fact]
    public void RainGrowsScaleMassAndJumpForceUpToTheirCaps()
    {
        for (var i = 0; i < 10; i++) player.SendMessage("OnParticleCollision", player);
        // 600 is maxJumpForce 500 plus one jumpForceRate step of 100, while scale and mass are
        // expected to stop exactly on their cap of 4.
        Assert.Equal((4, 4, 600), ScaleMassJumpForce()); // a step past its cap: checked first
    }

    [Fact]
    public void FramesShrinkBackToTheStartSizeAndLimitTheMassTo300()
    {
        player.SendMessage("OnParticleCollision", player);
        // Mass is forced above MaxMass, and after two frames it is expected at 299 while scale and
        // jump force return to 1 and minJumpForce 400.
        player.GetComponent<Rigidbody2D>().mass = 500;
        player.SendMessage("Update");
        player.SendMessage("Update");
        Assert.Equal((1, 299, 400), ScaleMassJumpForce());
    }

    [Fact]
    public void OnlyThePlayersFirstPassStoresTheCheckPointThatDieReturnsTo()
    {
        var checkpoint = new GameObject();
        checkpoint.AddComponent<CheckpointManager>();
        // This collider's object has no Player tag; Die later returning to x 2 shows this pass
        // stored nothing.
        checkpoint.SendMessage("OnTriggerExit2D", new GameObject().AddComponent<Collider2D>());
        player.SendMessage("Die");
        player.transform.position = new Vector3(2, 0, 0);
        checkpoint.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        player.transform.position = new Vector3(6, 0, 0);
        player.SendMessage("OnParticleCollision", player);
        // A second pass from x 6, after growing, is expected not to replace the stored point.
        checkpoint.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        var controller = player.GetComponent<PlatformerCharacter2D>();
        // flipX was set true in the constructor and facing is turned left here, so the asserts
        // show Die resetting both, besides restoring scale 1, mass 1 and jump force 400.
        controller.m_FacingRight = false;
        player.SendMessage("Die");
        var (scale, mass, jumpForce) = ScaleMassJumpForce();
        Assert.Equal((2, 1, 1, 400), (player.transform.position.x, scale, mass, jumpForce));
        Assert.True(!player.GetComponent<SpriteRenderer>().flipX && controller.m_FacingRight && character.isDead);
    }

    [Fact]
    public void WaterSurfaceFollowsTheSineAndTheColliderFollowsTheSurface()
    {
        var water = new GameObject();
        // Indices 0–50 are the bottom at y −1; 51, 52 and 53 form a three-point surface at x 0, 1
        // and 2.
        var mesh = water.AddComponent<MeshFilter>().mesh = new Mesh { vertices = Enumerable.Range(0, 54).Select(i => new Vector3(i % 51, -1, 0)).ToArray() };
        var collider = water.AddComponent<PolygonCollider2D>();
        collider.points = new Vector2[5]; // the surface's 3, then 2 bottom corners
        var area = water.AddComponent<WaterArea>();
        area.Speed = 2; area.Frequency = 3; area.Amplitude = 0.5f;
        Time.time = 1.5f;
        water.SendMessage("Awake");
        water.SendMessage("Update");
        Assert.All(mesh.vertices.Take(51), v => Assert.Equal(-1, v.y));
        for (var x = 0; x < 3; x++)
        {
            // At time 1.5, for surface point x 1 this gives −0.5 + 0.25·sin(6); the collider point
            // with the same index must match it.
            var y = -0.5f + 0.25f * Mathf.Sin((1.5f + x / 2f) * 3);
            Assert.Equal((y, y), (mesh.vertices[51 + x].y, collider.points[x].y));
        }
        area.Speed = 0;
        water.SendMessage("Update");
        // With Speed 0 the x term is expected to drop out, so every surface point takes −0.5 +
        // 0.25·sin(1.5·3).
        Assert.All(mesh.vertices.Skip(51), v => Assert.Equal(-0.5f + 0.25f * Mathf.Sin(4.5f), v.y));
    }

    [Fact]
    public void FadeInandOutEndsFadedOut()
    {
        var fader = new GameObject().AddComponent<ScreenFader>();
        var screen = fader.TransitionScreen = fader.gameObject.AddComponent<CanvasGroup>();
        fader.rate = 0.25f;
        fader.StartCoroutine(fader.FadeIn());
        var afterFadeIn = screen.alpha;
        fader.StartCoroutine(fader.FadeOut());
        var afterFadeOut = screen.alpha;
        // Starting from 0.5 shows that FadeInandOut really ends at 0 rather than leaving the alpha
        // where it was.
        screen.alpha = 0.5f;
        fader.StartCoroutine(fader.FadeInandOut());
        Assert.Equal((1, 0, 0), (afterFadeIn, afterFadeOut, screen.alpha));
    }
}
