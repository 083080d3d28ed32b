/*
 * A MonoBehaviour that marks an enemy with its TypeFauna kind.
 */
using UnityEngine;

public class BaseEnemy : MonoBehaviour
{
    public TypeFauna typeEnemy;
}
