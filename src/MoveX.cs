using UnityEngine;

public class MoveX : MonoBehaviour {
    float time;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Accumulated time since start drives the growing upward speed.
        time += Time.deltaTime;

        transform.Translate(-Vector3.right * 1 * Time.deltaTime, Space.Self);
        // Upward speed grows linearly with elapsed time, e.g. 3 units per second after 3 seconds.
        transform.Translate(Vector3.up * 1 * Time.deltaTime *time* 1, Space.Self);
    }
}
