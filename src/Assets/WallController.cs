/*
 * A Unity component whose Start and Update callbacks are empty, so it adds no behaviour.
 */
using UnityEngine;

public class WallController : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
