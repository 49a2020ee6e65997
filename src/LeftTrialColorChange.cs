/*
 * Recolors the TrailRenderer on this same GameObject: ChangeColor swaps in ColoreMaterial and
 * gives both trail ends one color, while ChangeDefeat swaps in DefeatMaterial.
 */
using UnityEngine;

public class LeftTrialColorChange : MonoSingleMode<LeftTrialColorChange>
{
    public GameObject Sprite;

    public Material DefeatMaterial;
    public Material ColoreMaterial;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeColor(Color color)
    {
        GetComponent<TrailRenderer>().material = ColoreMaterial;
        GetComponent<TrailRenderer>().endColor = color;
        GetComponent<TrailRenderer>().startColor = color;

    }

    public void ChangeDefeat()
    {
        // Only the material changes; the colors set by ChangeColor stay on the renderer.
        GetComponent<TrailRenderer>().material = DefeatMaterial;
    }
}
