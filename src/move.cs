/*
 * A state machine behaviour that overrides nothing and adds no behaviour.
 */
using UnityEngine;

public class move : StateMachineBehaviour
{
}
