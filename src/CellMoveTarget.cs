/*
 * Keeps this object's x and y locked to Target's while keeping its own z, copying them again in
 * FixedUpdate, Update and LateUpdate so the position matches whichever update reads it.
 */
using UnityEngine;

public class CellMoveTarget : MonoBehaviour {

    public GameObject Target;
    
    // Use this for initialization
    void Start () {
		
	}

    void FixedUpdate()
    {
        transform.position = new Vector3(Target.transform.position.x, Target.transform.position.y, transform.position.z);
    }

    void LateUpdate()
    {
        transform.position = new Vector3(Target.transform.position.x, Target.transform.position.y, transform.position.z);
    }

    void Update()
    {
        transform.position = new Vector3(Target.transform.position.x, Target.transform.position.y, transform.position.z);
    }
}
