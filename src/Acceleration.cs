using UnityEngine;
using DG.Tweening;
public class Acceleration : MonoBehaviour {

    public GameObject TangentPoint1;
   

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Moves the object straight up 5 world units per second, independent of frame rate.
        transform.position += Vector3.up * Time.deltaTime * 5;
    }
}
