/*
 * Pushes this car away when the player's car hits it while a shield is active. OnTriggerEnter
 * compares the player's position with this car's and sets one or more direction flags. Update
 * reads those flags every frame and rotates and moves this transform, scaling the motion by a
 * speed factor built from car data read through UIHUD. Start must run before any trigger so that
 * Player is set.
 */
using UnityEngine;

public class InvincibleCollision : MonoBehaviour
{
    //产生无敌效果
    private Transform Player;
    private Transform NPCCar;
    private bool isCollideLeft;
    private bool isCollideRight;
    private bool isCollideLeft_H;
    private bool isCollideRight_H;
    public bool isCollide;
    public float CarSpeed;
    public static InvincibleCollision SharedInstance = null;

    void Start()
    {
        //获取无敌特效挂载对象
        Player = UIEvent.m_UIevent._TargetCar;

        //人物车辆的坐标系
        NPCCar = transform;

        SharedInstance = this;
    }

    //当有无敌卡片触发之后健壮的碰撞计算
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Shiled_Collied")
        {
           
        }
        // This only reacts while JoyEvent.UseSheild is true. The distance test is one-sided. With
        // this car at z 112 and the player at z 100 the gap is 12 and nothing happens, while at z
        // 105 the gap is 5 and the hit is processed. If this car is behind the player the gap is
        // negative and the test always passes.
        if (other.tag == "Player" && JoyEvent.UseSheild)
        {
            //如果在人物车辆距离后方距离超过10米，则不产生碰撞
            if (NPCCar.position.z - Player.position.z >= 10)
            {
                return;
            }

            print("Player");

            //碰撞效果
            soundControl.m_soundCountrol.playCarHurtSound();

            // If the player is behind with a different x, a side flag is set here. An exactly
            // equal x sets nothing here and falls through to the straight-hit case checked last.
            if (Player.position.z < NPCCar.position.z)
            {
                if (Player.position.x < NPCCar.position.x)
                {
                    print("后左往前撞");
                    isCollideLeft = true;
                }
                else if (Player.position.x > NPCCar.position.x)
                {
                    print("后右往前撞");
                    isCollideRight = true;
                }
            }
            // Floats are compared for exact equality, so this side-by-side case fires only when
            // both z values match precisely.
            if (Player.position.z == NPCCar.position.z)
            {
                if (Player.position.x > NPCCar.position.x)
                {
                    print("平行往左撞");
                    isCollideLeft_H = true;
                }
                else if (Player.position.x < NPCCar.position.x)
                {
                    print("平行往右撞");
                    isCollideRight_H = true;
                }
            }
            // If the player is ahead, the sides are mirrored: a player on the left sets the
            // right-slide flag.
            if (Player.position.z > NPCCar.position.z)
            {
                if (Player.position.x < NPCCar.position.x)
                {
                    print("前往右下撞");
                    isCollideRight_H = true;
                }
                else if (Player.position.x > NPCCar.position.x)
                {
                    print("前往左下撞");
                    isCollideLeft_H = true;
                }
            }
            if (Player.position.z < NPCCar.position.z)
            {
                if (Player.position.x == NPCCar.position.x)
                {
                    print("后正撞");
                    isCollide = true;
                }
            }
        }
    }

    void Update()
    {

        // Above the minimum, a display minimum of 120 with the progress slider at 0.5 gives 145,
        // then 1.45 after dividing by 100. Below the minimum, a velocity of 28 gives 28*3.6/2.8 =
        // 36, then 0.36, which the floor below raises to 1.
        if (UIHUD._UIHUD._Car._CarVelocity < UIHUD._UIHUD._Car._CurMinSpeed)
        {
            CarSpeed = UIHUD._UIHUD._Car._CarVelocity * 3.6f / 2.8f;
        }
        else
        {
            CarSpeed = UIHUD._UIHUD._Car._MinSpeedForDisplay[UIHUD._UIHUD._Car._CurSpeedLevel] + 50 * UIHUD._UIHUD._ProgressSpeed.value;
        }
        CarSpeed = CarSpeed / 100f;

        //设置一个碰撞之后的最小速度
        if (CarSpeed < 1)
        {
            CarSpeed = 1;
        }

        //如果人物车辆不存在，则清空碰撞
        if (!transform)
        {
            isCollideLeft = false;
            isCollideRight = false;
            isCollideLeft_H = false;
            isCollideRight_H = false;
            isCollide = false;
        }

        //往左转的肌体产生相应的效果
        if (isCollideLeft)
        {
            
            // Because of the else-if, left wins when both side flags are set. Rotate adds 5
            // degrees about local x every frame with no deltaTime. Translate then moves in local
            // space after that rotation, so the path tilts further each frame.
            transform.Rotate(Vector3.left * 5, Space.Self);
            transform.Translate(new Vector3(1, 1, 1) * Time.deltaTime * 15 * CarSpeed);
        }
        else if (isCollideRight)
        {
            
            transform.Rotate(Vector3.left * 5, Space.Self);
            transform.Translate(new Vector3(-1, 1, 1) * Time.deltaTime * 15 * CarSpeed);
        }


        //往左转的肌体产生相应的效果
        if (isCollideLeft_H)
        {
            // Mathf.Lerp clamps t to 1, so this yields -15, and Vector3.back times -15 is
            // (0,0,15). The rotation is assigned, not added, so the car holds a fixed 15 degree
            // roll about z while sliding along local (-1,0,1).
            transform.rotation = Quaternion.Euler(Vector3.back * Mathf.Lerp(0, -15, 8));
            transform.Translate(new Vector3(-1, 0, 1) * Time.deltaTime * 15 * CarSpeed);
            
        }
        else if (isCollideRight_H)
        {
            // Mirrors the left branch: a fixed 15 degree roll the other way.
            transform.rotation = Quaternion.Euler(Vector3.back * Mathf.Lerp(0, 15, 8));
            transform.Translate(new Vector3(1, 0, 1) * Time.deltaTime * 15 * CarSpeed);
            
        }

        // This is independent of the side flags, so a straight hit can stack its upward climb on
        // top of any side motion.
        if (isCollide)
        {
            transform.Rotate(Vector3.left * 5, Space.Self);
            transform.Translate(Vector3.up * Time.deltaTime * 15 * CarSpeed);
            
        }
    }
}
