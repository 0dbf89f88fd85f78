/*
 * Sets the enemy's IsDie animation from TargetController.stopTimer each frame and hides EnemyShot
 * while that flag is set; Start publishes the instance and Animator statically.
 */
using UnityEngine;
public class EnamyController : MonoBehaviour
{
    public static EnamyController I;
	public static Animator anim;
	public GameObject EnamyBlood;
	Vector2 enamystartposs;
	public GameObject EnemyShot;
	void Start()
    {
        enamystartposs = transform.position;
		I = this;
		anim = GetComponent<Animator>();
    }

    
    void Update()
    {
        if (TargetController.stopTimer)
        {
			anim.SetBool("IsDie", true);
			EnemyShot.SetActive(false);
        }
        else
        {
			anim.SetBool("IsDie", false);
		}
    }
}
