/*
 * Holds inspector references to the audio, fader, checkpoint and character components.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    GameManager instance;
    public AudioBank audioBank;
    public ScreenFader screenFader;
    public CheckpointManager checkpointManager;
    public CharacterManager characterManager;
}
