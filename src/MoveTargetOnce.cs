/*
 * Each time it is enabled, tweens this object's local position to TargetPosition's local position
 * over MoveTime seconds; on disable it stops the tween and snaps back to StarPosition.
 */
using DG.Tweening;
using UnityEngine;

public class MoveTargetOnce : MonoBehaviour {

    public Transform TargetPosition;
    public float MoveTime;
    Tweener tweener;
    public Vector3 StarPosition;

    // Use this for initialization
    void Start()
    {
         StarPosition= transform.localPosition ;

    }
    void OnEnable()
    {
        tweener = transform.DOLocalMove(TargetPosition.localPosition, MoveTime);

    }
    void OnDisable()
    {
        tweener.Kill();
        transform.localPosition = StarPosition;

    }

    // Update is called once per frame
    void Update () {
		
	}
}
