/*
 * Exposes this object's Animator through the static blood and sets its isHit flag at Start.
 */
using UnityEngine;

public class animatorblood : MonoBehaviour
{
    public static Animator blood;
    public static Vector2 pos;
    void Start()
    {
        blood = GetComponent<Animator>();
        blood.SetBool("isHit", true);
    }
    void Update()
    {
   }
}
