/*
 * Sets this object's material each frame from the shared LEVEL, using index LEVEL minus 1. Other
 * levels keep the current material, and the array needs three entries.
 */
using UnityEngine;

public class MaterialsArrayExample : MonoBehaviour {
    public Material[] materialsArray;

    // Use this for initialization
    void Start () {

    }

    public void Update()
    {
        if (MainCameraController.LEVEL == 1)
            renderer.material = materialsArray[0];
        else if (MainCameraController.LEVEL == 2)
            renderer.material = materialsArray[1];
        else if (MainCameraController.LEVEL == 3)
            renderer.material = materialsArray[2];
    }
}
