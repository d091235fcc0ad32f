/*
 * Builds a small scene by hand (player, checkpoint, water, fader, rain, audio bank and a
 * GameManager holding references to several of them), then drives it in engine order. It sends
 * Awake and Start to each object, runs rain-hit frames that advance time and send Update
 * everywhere, and prints the player's state and water heights between steps.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets._2D;

var player = new GameObject { tag = "Player" };
player.AddComponent<Rigidbody2D>().mass = 10;
player.AddComponent<SpriteRenderer>();
player.AddComponent<PlatformerCharacter2D>().m_JumpForce = 400;
var playerCollider = player.AddComponent<Collider2D>();
var game = new GameObject().AddComponent<GameManager>();
var character = game.characterManager = player.AddComponent<CharacterManager>();
character.growthScale = 1; character.growthMass = 20; character.shrinkScale = 0.5f; character.shrinkMass = 5;
character.maxScale = 3; character.MaxMass = 200; character.jumpForceRate = 50;
var checkpoint = game.checkpointManager = new GameObject().AddComponent<CheckpointManager>();
var water = new GameObject();
var mesh = water.AddComponent<MeshFilter>().mesh = new Mesh { vertices = Enumerable.Range(0, 102).Select(i => new Vector3(i % 51 * 0.2f - 5, i < 51 ? -1 : 0, 0)).ToArray() };
// The outline runs along the 51 surface points, then to the bottom-right corner (vertex 50) and
// the bottom-left one (vertex 0).
water.AddComponent<PolygonCollider2D>().points = mesh.vertices.Skip(51).Append(mesh.vertices[50]).Append(mesh.vertices[0]).Select(v => (Vector2)v).ToArray();
water.AddComponent<WaterArea>();
var fader = game.screenFader = new GameObject().AddComponent<ScreenFader>();
fader.TransitionScreen = fader.gameObject.AddComponent<CanvasGroup>();
fader.rate = 0.25f;
var rain = new GameObject();
rain.AddComponent<RainManager>();
game.audioBank = new GameObject().AddComponent<AudioBank>();
var scene = new[] { player, checkpoint.gameObject, water, fader.gameObject, rain, game.audioBank.gameObject, game.gameObject };

void Send(string message) { foreach (var o in scene) o.SendMessage(message); }
void RainyFrames(int count)
{
    for (var i = 0; i < count; i++)
    {
        player.SendMessage("OnParticleCollision", rain);
        Time.time += Time.deltaTime;
        Send("Update");
    }
}
// Vertices 51, 76 and 101 are the surface's left end, middle (x 0) and right end.
void Print(string step) => Console.WriteLine($"{step}: position ({player.transform.position.x}, {player.transform.position.y}) " +
    $"scale {player.transform.localScale.y:0.00} mass {player.GetComponent<Rigidbody2D>().mass} jump force {player.GetComponent<PlatformerCharacter2D>().m_JumpForce} " +
    $"dead {character.isDead} water {mesh.vertices[51].y:0.00} {mesh.vertices[76].y:0.00} {mesh.vertices[101].y:0.00}");

Time.deltaTime = 0.1f;
Send("Awake");
Send("Start");
Print("start");
RainyFrames(3);
Print("3 frames of rain");
player.transform.position = new Vector3(2, 0, 0);
checkpoint.gameObject.SendMessage("OnTriggerExit2D", playerCollider);
Print("passed the checkpoint");
player.transform.position = new Vector3(4, 1, 0);
RainyFrames(5);
Print("walked on, 5 frames of rain");
player.SendMessage("Die");
Print("died");
player.SendMessage("Win");
foreach (var fade in new[] { "FadeIn", "FadeOut", "FadeInandOut" })
{
    // Each fade is looked up by name and runs to its end inside this call, so the alpha printed
    // next is its final value.
    fader.StartCoroutine(fade);
    Console.WriteLine($"{fade}: alpha {fader.TransitionScreen.alpha}");
}
