/*
 * Scales a 2D character's size, Rigidbody2D mass and controller jump force down every frame and up
 * on each particle hit, within configured limits. Init and CheckPoint store position, scale, mass
 * and jump force. ResetCharacterToLastCheckPoint restores them and faces the character right. Die
 * reaches it through a coroutine. Init must run before Update, Shrink or Grow, since they use the
 * cached Rigidbody2D and controller.
 */
using UnityEngine;
using System.Collections;

public class CharacterManager : MonoBehaviour
{
    public float growthScale;
    public float growthMass;
    public float shrinkScale;
    public float shrinkMass;

    public bool isDead = false;

    public float maxScale;
    public float MaxMass;

    public float jumpForceRate;
    public float maxJumpForce = 10000;
    public float minJumpForce = 800;

    float minScale;
    float MinMass;

    public bool help = false;

    private Rigidbody2D characterRB;

    private Vector3 characterPosition;
    private Vector3 characterScale;
    private float characterStoredMass;
    public float characterJumpforce;

    UnityStandardAssets._2D.PlatformerCharacter2D controller;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        //limiting the mass to 300 to prevent bugs
        characterRB.mass = Mathf.Clamp(characterRB.mass, MinMass, 300);

        Shrink();
    }

    public void Init()
    {
        characterRB = GetComponent<Rigidbody2D>();
        characterPosition = transform.position;
        characterScale = transform.localScale;
        characterStoredMass = characterRB.mass;
        controller = GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>();
        characterJumpforce = controller.m_JumpForce;
        // The starting y scale is the floor for Shrink, so the character can't shrink below its
        // initial size by more than one step.
        minScale = characterScale.y;
        MinMass = 1.0f;
        isDead = false;
    }

    public void CheckPoint()
    {
        characterPosition = transform.position;
        characterScale = transform.localScale;
        characterStoredMass = characterRB.mass;
        characterJumpforce = controller.m_JumpForce;
    }

    public void ResetCharacterToLastCheckPoint()
    {
        transform.position = characterPosition;
        transform.localScale = characterScale;
        characterRB.mass = characterStoredMass;
        GetComponent<UnityStandardAssets._2D.PlatformerCharacter2D>().m_JumpForce = characterJumpforce;

        // Both the sprite flip and the controller's facing flag are set, so the two agree after a
        // reset.
        GetComponent<SpriteRenderer>().flipX = false;
        controller.m_FacingRight = true;
    }

    public void Shrink()
    {
        // The checks run in sequence: once scale reaches its floor, the method returns before
        // touching mass or jump force. Mass changes by shrinkMass per call, not scaled by
        // deltaTime.
        if (transform.localScale.y > minScale)
        {
            transform.localScale -= new Vector3(shrinkScale, shrinkScale, shrinkScale) * Time.deltaTime;
        }
        else return;
        if (characterRB.mass > MinMass)
        {
            characterRB.mass -= shrinkMass;
        }
        else return;

        // The check runs before subtracting, so the force can land up to jumpForceRate below
        // minJumpForce. For example, 820 minus 50 gives 770 with a minimum of 800.
        if(controller.m_JumpForce >= minJumpForce){
            help = false;
            controller.m_JumpForce -= jumpForceRate;
            Debug.Log(controller.m_JumpForce);
        }


    }

    public void Grow()
    {
        // This mirrors Shrink: reaching maxScale stops any mass or jump-force growth for that
        // call.
        if (transform.localScale.y < maxScale)
        {
            transform.localScale += new Vector3(growthScale, growthScale, growthScale) * Time.deltaTime;
        }
        else return;
        if (characterRB.mass < MaxMass)
        {
            characterRB.mass += growthMass;   
        }
        else return;

        if (controller.m_JumpForce <= maxJumpForce)
        {
            help = true;
            controller.m_JumpForce += jumpForceRate;
        }

    }

    public void Die()
    {
        isDead = true;
        StartCoroutine("CharacterDeath");
    }

    public IEnumerator CharacterDeath()
    {
        ResetCharacterToLastCheckPoint();

        return null;
    }

    public void Win()
    {
        StartCoroutine("CharacterWin");
    }

    public IEnumerator CharacterWin()
    {
        return null;
    }

    /// <summary>
    /// Every particle collision triggers one Grow step.
    /// </summary>
    public void OnParticleCollision(GameObject other)
    {
        Grow();
    }
}
