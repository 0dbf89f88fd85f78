/*
 * Awake puts the instance in the static I, so other code reaches its Sprites.
 */
using UnityEngine;

public class spriteSwipe : MonoBehaviour
{
    public static spriteSwipe I;
    public Sprite[] Sprites;

    void Awake()
    {
        I = this;
    }
}
