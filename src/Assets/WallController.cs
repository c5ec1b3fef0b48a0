using System;

using UnityEngine;

[Serializable]
public class WallController : MonoBehaviour
{
    public WallController()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
