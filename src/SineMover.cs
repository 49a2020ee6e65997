using UnityEngine;

/// <summary>
/// MaxPosition is not used in this class.
/// </summary>
public class SineMover : MonoBehaviour {

    public float MaxPosition;
    

    // Use this for initialization
    void Start () {
        


    }
	
	// Update is called once per frame
	void Update () {
    }
}
