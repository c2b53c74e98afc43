/*
 * Declares a MonoBehaviour with no fields, methods or engine callbacks.
 */
using UnityEngine;

public class MissionGoal : MonoBehaviour
{
}
