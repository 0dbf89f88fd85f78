/*
 * An empty StateMachineBehaviour subclass that adds no behaviour of its own.
 */
using UnityEngine;

public class enam : StateMachineBehaviour
{

}
