using UnityEngine;

public class CheckpointManager : MonoBehaviour
{

    bool CheckPointUsed = false;

    void OnTriggerExit2D(Collider2D other)
    {
        if (CheckPointUsed) return;

        if (other.tag == "Player")
        {
            CharacterManager characterManager = other.GetComponent<CharacterManager>();
            characterManager.CheckPoint();
            CheckPointUsed = true;
        }
    }
}
