// Stand-in for the Standard Assets' 2D platformer controller: only the two fields that CharacterManager uses.
namespace UnityStandardAssets._2D;

public class PlatformerCharacter2D : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// This stub defaults to 0, where Standard Assets starts at 400.
    /// </summary>
    public float m_JumpForce;
    public bool m_FacingRight = true;
}
