using UnityEngine;



namespace Iteams
{
    /// <summary>
    /// Stats that an item adds to the player. isActive is an int flag, not a bool.
    /// </summary>
    public class mdlItems
    {
        /// <summary>
        /// ID объекта
        /// </summary>
       public int ID;
        /// <summary>
        /// Бонус, который дает вещь к жизнь
        /// </summary>
        public int LifeBonus;
        /// <summary>
        ///Активный предмет или нет
        /// </summary>
        
        public int isActive;
        /// <summary>
        /// Точность который дает вещь
        /// </summary>
        public float Accuracy;
        /// <summary>
        /// Скорость, который дает вещь
        /// </summary>
        public float SpeedBonus;

         /// <summary>
        /// Имя объекта
        /// </summary>
        public string Name;
        /// <summary>
        /// Arguments go name, id, speed, life, accuracy, active. This differs from the field order,
        /// and swapping the two floats or the two ints still compiles.
        /// </summary>
        public mdlItems(string name, int id, float speedbonus, int lifebonus, float accuracy ,int isactive)
        {
            Name = name;
            ID = id;
            SpeedBonus = speedbonus;
            LifeBonus = lifebonus;
            Accuracy = accuracy;
            isActive = isactive;

        }
        /// <summary>
        /// Creates item without parameters
        /// </summary>

        public mdlItems()
        {

        }
 
    }
}
