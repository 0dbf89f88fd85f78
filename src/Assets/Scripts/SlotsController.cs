/*
 * Records which object entered this slot's trigger, go1 for a Hat and go2 for a Gun, and sets
 * Items.OnSlot or Items.OnSlot2 to match. The slot kind comes from GetModelName; until that is
 * called itmname is null and entries are ignored.
 */
using UnityEngine;


public class SlotsController : MonoBehaviour
{
    public static SlotsController I;
    public static GameObject go1;
    public static GameObject go2;
    Iteams.mdlItems MD;
    int i;
    string itmname;

    void Awake()
    {
        I = this;
    }


        void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (itmname == "Hat")
        {
           
            go1 = coll.gameObject;
            print(go1);
            Items.OnSlot = true;

        }
        else if (itmname == "Gun")
        {

            go2 = coll.gameObject;
            print(go2);
            Items.OnSlot2 = true;

        }


    }




    public void GetModelName(Iteams.mdlItems mdl)
    {
        itmname = mdl.Name;

    }
}
