/*
 * Makes each tagged inventory slot clickable. On enable, every object tagged Items receives a
 * catalogue entry by index; clicking a slot equips or unequips it and raises SlotActiveEvent or
 * SlotPassiveEvent with an item ID, which PlayerManager uses to add or remove that item's bonuses.
 * A Hat moves between its start position and the Head position; a Gun hides Hand, shows its own
 * gun object and hides the other one. The equipped state is saved on disable and read back through
 * the catalogue on the next run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Items : MonoBehaviour
{
    int position;
    /// <summary>
    /// Static, so it holds the ID of whichever slot was last given a model.
    /// </summary>
    public static int id;
    /// <summary>
    /// Shared by every Hat slot: while it is true, clicking a hat that is not worn does nothing, so
    /// a second hat goes on only after the worn one is clicked off.
    /// </summary>
    public static bool OnSlot;
    public static bool OnSlot2;
    public static bool move;
    public Vector3 startpos;
    public Vector3 endpos;
    public Transform t_endpos;
    public  static event Action<int> SlotActiveEvent;
    public static event Action<int> SlotPassiveEvent;
    public Iteams.mdlItems md;
    public GameObject[] g_items;
    public GameObject Head;
    public GameObject Hand;
    public GameObject Item2Active;
    public GameObject Item4Active;
    Vector2 handposition;
    Vector2 Headposition;
    public Text InfoPistolet;
    public Text InfoShlapa;
    
    private void OnEnable()
    {
        //находим все игровые объекты на сцене с тегом Items;
        g_items = GameObject.FindGameObjectsWithTag("Items");
        // Entry i goes to the i-th found object, so there must be at least as many catalogue
        // entries as tagged objects.
        for (int i = 0; i < g_items.Length; i++)
        {
            g_items[i].GetComponent<Items>().GetModel(IteamManager.I.Iteams[i]);
        }
    }

    void Start()
    {
        handposition = Hand.transform.localPosition; //в этой переменной хранит локальную позицию слота который должен находится в руке
        startpos = transform.localPosition; // в этой переменной хранит локальную позицию слота
        // position is set by GetModel during OnEnable, which runs before Start, so a slot saved as
        // equipped starts in the hand.
        if (position == 1)
        {
            if (md.Name == "Hat")
            {
                print(md.Name);
                if (SlotPassiveEvent != null)
                {
                    SlotActiveEvent(md.ID);
                }
                OnSlot = true;
                print(OnSlot);
            }
            transform.localPosition = handposition; //если слот видимый то помещает его позицию  в позицию слота который должен находиться в руке
        }
    }

    void Update()
    {
        // Refreshed each frame so a hat click uses the Head's current local position.
        Headposition = Head.transform.localPosition;
    }

    public void click()
    {
        // если слот котоырй был нажат является слотом шапочки и он спроецирован в руку то переносим в его начальную позицию
        if (md.Name == "Hat")
        {
            // Unequip only when a hat is worn and this slot is the one placed.
            if (OnSlot == true)
            {
                if (position == 1)
                {
                    transform.localPosition = startpos;
                     OnSlot = false;
                    position = 0;
                    if (SlotPassiveEvent != null)
                    {
                        SlotPassiveEvent(md.ID);
                    }
                    if (position == 0)
                    {
                        InfoShlapa.text = string.Empty;
                    }
                }
               
            }
           else // выполняется если слот котоырй был нажат является слотом шапочки
            {
                // Equipping a hat: move it onto the head, set the shared OnSlot flag, add its
                // bonus through SlotActiveEvent and show its life bonus.
                position = 1;
                transform.localPosition = Headposition;
                OnSlot = true;

                if (SlotActiveEvent != null)
                {

                    SlotActiveEvent(md.ID);
                }
                
                InfoShlapa.text = "Enemy Life " + md.LifeBonus.ToString();
            }
           
        }
        else if (md.Name == "Gun")
        {
            Hand.SetActive(false);// скрываем стоковый имитированный игрок с пистолетом
          
            // The two guns exclude each other: clicking gun 3 raises the active event for 3 and
            // the passive event for 4, and clicking gun 4 does the reverse.
            if (md.ID == 3)
            {
                Item2Active.SetActive(true);
                if (SlotActiveEvent != null)
                {
                    SlotActiveEvent(md.ID);
                }

                // An Accuracy of 5, for example, gives the text Your Accuracy +5%.
                InfoPistolet.text = "Your Accuracy +" + md.Accuracy.ToString() + "%";
            }
            else
            {
                if (SlotPassiveEvent != null)
                {

                    SlotPassiveEvent(3);
                    }
                Item2Active.SetActive(false);

            }
            if (md.ID == 4)
            {
                if (SlotActiveEvent != null)
                   {

                    SlotActiveEvent(md.ID);
                    }

                InfoPistolet.text = "Your Accuracy +" + md.Accuracy.ToString() + "%";
                Item4Active.SetActive(true);
            }
            else
            {
                if (SlotPassiveEvent != null)
                {

                    SlotPassiveEvent(4);
                    }
                Item4Active.SetActive(false);

            }

           // Set on every gun click; this class never resets it.
           OnSlot2 = true;                 
           
        }
    }
   

    /// <summary>
    /// Copies the catalogue entry into md, takes its saved active flag as position (1 means
    /// equipped) and overwrites the shared static id.
    /// </summary>
    public void GetModel(Iteams.mdlItems mdl)
    {
        md = mdl;
        position = mdl.isActive;
        id = mdl.ID;
       
    }

    private void OnDisable()
    {
        // записываем значение активности слота в момент выхода из программы
        if (position == 1)
        {
            // The key is Item plus md.ID, for example Item3 when md.ID is 3, one of the keys
            // IteamManager.Awake reads.
            PlayerPrefs.SetInt("Item" + md.ID, 1);
        }
        else
        {
            PlayerPrefs.SetInt("Item" + md.ID, 0);
        }
       
    }

}
