/*
 * Stores the player's checkpoint state the first time a Player-tagged collider leaves this
 * trigger.
 */
using UnityEngine;

public class CheckpointManager : MonoBehaviour
{

    bool CheckPointUsed = false;

    void OnTriggerExit2D(Collider2D other)
    {
        if (CheckPointUsed) return;

        if (other.tag == "Player")
        {
            other.GetComponent<CharacterManager>().CheckPoint();
            CheckPointUsed = true;
        }
    }
}
