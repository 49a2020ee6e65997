/*
 * On each enable, tweens x and z scale to mScale over mScaleTime while keeping the current y; on
 * disable the tween is killed and the scale restored to the size recorded in Start.
 */
using UnityEngine;
using DG.Tweening;
public class ScaleOnce : MonoBehaviour
{

    public float mScale;
    public float mScaleTime;
    Tweener tweener;

    public Vector3 OrgScale;

    // Use this for initialization
    void Start()
    {
        OrgScale = transform.localScale;
    }

    void OnEnable()
    {
        
        tweener = transform.DOScale(new Vector3(mScale, transform.localScale.y, mScale), mScaleTime);
    }

    void OnDisable()
    {
        tweener.Kill();
        transform.localScale = OrgScale;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
