/*
 * Each frame, raises DriveGameObjectPositionl and eases it toward TargetPosition. TargetPosition
 * spins around Z once A is pressed; until then it eases back to zero rotation. Fire1 presses and
 * releases change the shared static Speed.
 */
using UnityEngine;

public class Control : MonoBehaviour {

    public static float Speed = 1;
    public static float RotationSpeed = 1;
    public static bool RotateForward = false;
    public static float SpeedMod = 25;

    public static float MoveSpeed = 0;

    public GameObject TargetPosition;
    public GameObject TargetLeftPosition;
    public GameObject DriveGameObjectPositionl;
    public GameObject MidGameObjectPosition;
    public GameObject AnchorPoint;

    public float StartSpeed = 26;

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetButton("Fire1"))
        {
            Debug.Log("Fire1 keep");
        }
        if (Input.GetButtonDown("Fire1"))
        {
            Debug.Log("Fire1 Down");
            // Runs only on the frame the button goes down: with Speed 1, StartSpeed 26 and
            // deltaTime 0.02, Speed becomes 1 + 25 × 0.06 = 2.5.
            Speed  = Mathf.Lerp(Speed, StartSpeed, Time.deltaTime * 3);
            DriveGameObjectPositionl.transform.position = Vector3.Lerp(DriveGameObjectPositionl.transform.position, TargetPosition.transform.position, Time.deltaTime * Speed);
            
            
        }
        if (Input.GetButtonUp("Fire1"))
        {
            Debug.Log("Fire1 Up");
            Speed = StartSpeed;
        }
        Debug.Log("Time.deltaTime:"+ Time.deltaTime);

        

        // This local value, not the static MoveSpeed, feeds the lerp below; at deltaTime 0.02 it
        // is 1 + 19 × 0.002 = 1.038.
        float MoveSpeed =  Mathf.Lerp(1, 20, Time.deltaTime*0.1f );

        DriveGameObjectPositionl.transform.position += Vector3.up * Time.deltaTime * 5;
        DriveGameObjectPositionl.transform.position = Vector3.Lerp(DriveGameObjectPositionl.transform.position, TargetPosition.transform.position, Time.deltaTime * MoveSpeed);


        if (Input.GetKeyDown(KeyCode.A))
        {
            Speed = Mathf.Lerp(Speed, 15, Time.deltaTime * 12);
            Debug.Log("A按下了。。。");
            RotateForward = true;
            
        }
        if (RotateForward)
        {
            // Turns RotationSpeed × 3 degrees per frame, so the spin rate follows the frame rate;
            // nothing in this class sets RotateForward back to false.
            TargetPosition.transform.Rotate(Vector3.forward * RotationSpeed*3);
            
        }
        if (!RotateForward)
        {
            TargetPosition.transform.rotation = Quaternion.Slerp(TargetPosition.transform.rotation, Quaternion.Euler(0, 0, 0), 2 * Time.deltaTime);
        }


    }
}
