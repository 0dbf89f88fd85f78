/*
 * Each frame logs the linked PlayerManager's Life and, when it equals 1, enables this object's
 * Animator and sets its IsDie flag.
 */
using UnityEngine;
public class EnamAnim : MonoBehaviour
{
    Animator anim;
    public TargetController TC;
    public PlayerManager Pm;
    int i;

    void Start()
    {

    }

    void Update()
    {
        print(Pm.Life);

        if (Pm.Life == 1)
        {
            anim = GetComponent<Animator>();
            anim.enabled = true;
            anim.SetBool("IsDie", true);
        }
    }
}
