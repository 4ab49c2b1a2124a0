/*
 * Remembers the AI-tagged object that enters this trigger, except the GP_MOTO2_npc7 clone, then
 * flips it upward and removes it.
 */
using UnityEngine;

public class PoliceCarCollider : MonoBehaviour
{
    //警车的销毁效果
    private Transform damageEffectTransform;
    public GameObject explorPrefab;
    private ParticleEmitter explorEffect;
    public AudioClip deadClip;

    private bool ispolicecar;

    private GameObject NPCCar;
    // Use this for initialization
    void Start()
    {
        NPCCar = null;
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "AI" && (other.name != "GP_MOTO2_npc7(Clone)"))
        {
            NPCCar = other.gameObject;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (NPCCar)
        {
            NPCCar.transform.Rotate(Vector3.left * 2, Space.Self);
            NPCCar.transform.Translate(Vector3.up * Time.deltaTime * 50);
            // Runs every frame, and each call schedules destruction one second later. Once the
            // object is gone, the if turns false.
            Destroy(NPCCar, 1f);
        }
    }
}
