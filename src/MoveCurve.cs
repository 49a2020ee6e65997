/*
 * Places this object on an arc from t1 to t2 around a point one unit below their midpoint, driven
 * by Time.time.
 */
using UnityEngine;

public class MoveCurve : MonoBehaviour {

    public GameObject t1;
    public GameObject t2;


    private void Update()
    {
        Vector3 centerpos = (t1.transform.position + t2.transform.position) * 0.5f;
        centerpos -= new Vector3(0, 1, 0);
        Vector3 riseRelCenter = t1.transform.position - centerpos;
        Vector3 setRelCenter = t2.transform.position - centerpos;
        // Slerp clamps its factor to 0..1, so after the first second the object stays at t2.
        transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, Time.time);
        transform.position += centerpos;
    }
}
