using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shop preview trail that rises at Speed while PointR swings between plus and minus
/// RightPlayTargetPoint.
/// </summary>
public class ShopTrailController : MonoBehaviour
{

    public Transform PointR;
    public Transform PointL;
    public float Speed;
    public bool CanBack;

    public float RightArcherPoint = 2.5f;
    public float RightPlayTargetPoint = 0.5f;
    public float RightMoveRate = 2.5f;

    private Vector3 OrgPosition;

    Tweener RightTweener;

    // Use this for initialization
    void Start()
    {
        OrgPosition = transform.position;
    }

    void OnEnable()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The whole preview climbs Speed world units per second.
        transform.position += Vector3.up * Time.deltaTime * Speed;

        // PointL mirrors PointR across local x, so the two trails stay symmetric.
        PointL.localPosition = new Vector3( -PointR.localPosition.x, PointL.localPosition.y, PointL.localPosition.z);

        //--------------右轨道-----------
        if (CanBack == false && RightTweener == null)
        {
            // Duration is distance over rate, e.g. from x 0.5 to -0.5 is 1 / 2.5 = 0.4 seconds;
            // the next tween starts only once this one has completed.
            RightTweener = PointR.DOLocalMoveX(-RightPlayTargetPoint, Mathf.Abs(PointR.localPosition.x + RightPlayTargetPoint) / RightMoveRate).SetEase(Ease.InOutSine).OnComplete(delegate ()
            {
                // On arrival the direction flips toward the positive side.
                CanBack = true;
                RightTweener = null;
            });
        }
        if (CanBack == true && RightTweener == null)
        {
            // Same distance-over-rate timing for the swing back toward positive x.
            RightTweener = PointR.DOLocalMoveX(RightPlayTargetPoint, Mathf.Abs(PointR.localPosition.x - RightPlayTargetPoint) / RightMoveRate).SetEase(Ease.InOutSine).OnComplete(delegate ()
            {
                CanBack = false;
                RightTweener = null;
            });

        }

    }
}
