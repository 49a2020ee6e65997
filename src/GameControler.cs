/*
 * Once GameDate.GameReady is set, each frame eases two center points toward their play-up points
 * and sets the archers to fixed x ±1.5 at the centers' height. It then pulls the centers toward
 * the archers while the screen is untouched, or toward the play-target points while touched. Start
 * records the centers' starting positions for ResetPoint.
 */
using UnityEngine;

public class GameControler : MonoSingleMode<GameControler>
{
    public GameObject RightCenterPoint;
    public Vector3 OrgRightCenterPoint;

    public GameObject RightPlayUpPoint;
    public GameObject RightPlayTargetPoint;
    public GameObject RightArcher;

    public GameObject LeftCenterPoint;
    public Vector3 OrgLeftCenterPoint;

    public GameObject LeftPlayUpPoint;
    public GameObject LeftPlayTargetPoint;
    public GameObject LeftArcher;

    public float Speed = 5;
    public float StartSpeed = 5;
    public float HigherSpeed = 8;
    public float LowerSpeed = 0;
    public float SpeedUpRate = 0.2f;
    public float SpeedDownRate = 0.2f;

    public bool HasTouched = false;

    public float changeSpeed = 0.1f;

    // Use this for initialization
    void Start()
    {

        // These captures are what ResetPoint restores, so ResetPoint only has the starting
        // positions to restore after Start has run.
        OrgRightCenterPoint = RightCenterPoint.transform.position;
        OrgLeftCenterPoint = LeftCenterPoint.transform.position;

        RightArcher.transform.position = new Vector3(1.5f, RightCenterPoint.transform.position.y, 0);
        LeftArcher.transform.position = new Vector3(-1.5f, LeftCenterPoint.transform.position.y, 0);


    }

    public void ResetPoint()
    {
        RightCenterPoint.transform.position = OrgRightCenterPoint;
        LeftCenterPoint.transform.position = OrgLeftCenterPoint;
    }

    // Update is called once per frame
    void Update()
    {

        // Checked before the readiness gate so Escape can quit even while the game is not ready.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("退出游戏");
            LORVOTECBase.Instance.QuitGame();
        }

        if (!GameDate.GameReady)
        {
            return;
        }

        float MoveSpeed = Mathf.Lerp(8, 16, Time.deltaTime);

        //闲置
        RightCenterPoint.transform.position = Vector3.Lerp(RightCenterPoint.transform.position, RightPlayUpPoint.transform.position, Time.deltaTime * 1 * 9);
        // Both centers close 9 × deltaTime of their remaining gap each frame, e.g. 18% at
        // deltaTime 0.02.
        LeftCenterPoint.transform.position = Vector3.Lerp(LeftCenterPoint.transform.position, LeftPlayUpPoint.transform.position, Time.deltaTime * 1 * 9);


        // Archers keep z 0 and x ±1.5 and only copy the centers' current y.
        RightArcher.transform.position = new Vector3(1.5f, RightCenterPoint.transform.position.y, 0);
        LeftArcher.transform.position = new Vector3(-1.5f, LeftCenterPoint.transform.position.y, 0);

        if (Input.touchCount <= 0)
        {
            // The lerp factor is per frame, not per second: from 5 toward 8 at rate 0.2, Speed
            // goes to 5.6, then 6.08.
            Speed = Mathf.Lerp(Speed, HigherSpeed, SpeedUpRate);
            RightCenterPoint.transform.position = Vector3.Lerp(RightCenterPoint.transform.position, RightArcher.transform.position, Time.deltaTime * 1 * 2);
            LeftCenterPoint.transform.position = Vector3.Lerp(LeftCenterPoint.transform.position, LeftArcher.transform.position, Time.deltaTime * 1 * 2);
        }

        //点击
        if (Input.touchCount > 0)
        {
            Speed = Mathf.Lerp(Speed, HigherSpeed, SpeedUpRate);

            RightCenterPoint.transform.position = Vector3.Lerp(RightCenterPoint.transform.position, RightPlayTargetPoint.transform.position, Time.deltaTime * 1 * 5);
            LeftCenterPoint.transform.position = Vector3.Lerp(LeftCenterPoint.transform.position, LeftPlayTargetPoint.transform.position, Time.deltaTime * 1 * 5);

            // Nothing in this class clears HasTouched, so it stays true after the first touch.
            HasTouched = true;
        }
    }
}
