using UnityEngine;

public class CheckpointManager : MonoBehaviour
{

    bool CheckPointUsed = false;

    void OnTriggerExit(Collider other)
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
