/*
 * Lets callers switch the TrailRenderer on this GameObject between ColoreMaterial tinted with one
 * color and DefeatMaterial.
 */
using UnityEngine;

public class ShopLeftTrialColorChange : MonoSingleMode<ShopLeftTrialColorChange>
{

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
        // Setting both ends to the same color makes the whole trail one color.
        GetComponent<TrailRenderer>().startColor = color;

    }

    public void ChangeDefeat()
    {
        // Colors from an earlier ChangeColor call are left as they were.
        GetComponent<TrailRenderer>().material = DefeatMaterial;
    }
}
