using UnityEngine;
using DG.Tweening;
public class Scale : MonoBehaviour {

    public float mScale;
    Tweener tweener;

    // Use this for initialization
    void Start()
    {
         // Only x and z go to mScale; y keeps its current value.
         tweener = transform.DOScale(new Vector3(mScale, transform.localScale.y, mScale),2).OnComplete(delegate () { });
        // Auto-kill is disabled so the looping tweener stays reusable after Start.
        tweener.SetAutoKill(false);
        // A loop count of -1 repeats forever, yoyoing back and forth linearly.
        tweener.SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

        tweener.Pause();
    }

    // Update is called once per frame
    void Update()
    {
        // Play is called every frame, so the tween resumes right after the Start pause.
        tweener.Play();
    }
}
