using UnityEngine;
using DG.Tweening;

public class MoveRight : MonoBehaviour {

    public Transform TargetPosition;

    // Use this for initialization
    void Start()
    {
        // TargetPosition's world position is the destination, reached in 2 seconds.
        transform.DOMove(TargetPosition.position, 2);

    }

    // Update is called once per frame
    void Update () {
		
	}
}
