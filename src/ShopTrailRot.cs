using UnityEngine;

public class ShopTrailRot : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins around the vertical axis at 50 degrees per second.
        transform.Rotate(Vector3.up * 50 * Time.deltaTime);
    }
}
