/*
 * Flies a firework object toward a target point and, on arrival, spawns one randomly chosen
 * particle effect in a random colour scheme. SetTarget must be called to start the flight.
 * FixedUpdate then moves the object each physics step until it is close to or past the target,
 * calls ExplodeFirework once, and stops. Effect size and lifetime follow GlobalVar's size setting.
 */
using UnityEngine;

public class ShootFireworks : MonoBehaviour
{
    public GameObject[] fireworks;

    private Vector3 shootTargetPos;
    private bool isShoot;
    private bool isExploded;
    private static GameObject thisShootFireworks;
    private float shootTime;
    private float rndTime;
    private Vector3 curDirection;
    private Vector3 curPos;
    private float lastDistance;
    private float[] glowDelay = { 2.5f, 3.5f, 4.5f };
    private float[] glowRate = { 0.75f, 1f, 1.5f };
    private SoundController soundController;

    // 设置目标
    public void SetTarget(Vector3 targetPos)
    {
        shootTargetPos = targetPos;
        isShoot = true;
        // The direction is the full start-to-target vector, not a unit vector, so with no rotation
        // the flight takes about 1 / 0.8 = 1.25 s whatever the distance.
        curDirection = shootTargetPos - transform.position;
    }

    void Start()
    {
        shootTime = Time.time;
        rndTime = Random.Range(1.8f, 2.3f);
        soundController = (SoundController)
            GameObject.Find("SoundController").GetComponent("SoundController");
    }

    void FixedUpdate()
    {
        if (isExploded)
            return;

        if (isShoot)
        {
            curPos = transform.position;
            float curDistance = Vector3.Distance(shootTargetPos, curPos);

            // 接近目标或已越过目标时爆炸烟花
            if ((curDistance < 0.05f) || (lastDistance > 0 && curDistance > lastDistance))
            {
                ExplodeFirework(curPos);
            }
            lastDistance = curDistance;

            transform.Translate(curDirection * 0.8f * Time.deltaTime);
        }
    }

    // 释放烟花
    private void ExplodeFirework(Vector3 pos)
    {
        // 随机选择一种形状的烟花
        int fwType = Random.Range(0, fireworks.Length);

        // 确保烟花处于Z=0平面
        if (pos.z != 0)
            pos.z = 0;

        print("Explode fireworks:" + fireworks[fwType].name);

        GameObject exp = (GameObject)Instantiate(fireworks[fwType], pos, Quaternion.identity);

        // 随机选择一种颜色方案
        ParticleAnimator particleAnimator = (ParticleAnimator)exp.GetComponent(typeof(ParticleAnimator));
        int colorIdx = Random.Range(0, GlobalVar.Instance.partColors.Length);
        particleAnimator.colorAnimation = GlobalVar.Instance.partColors[colorIdx];

        // 烟花设置
        ParticleEmitter emitter = (ParticleEmitter)exp.GetComponent(typeof(ParticleEmitter));
        // Scales the prefab's limits by size; for example size 0 multiplies each by 0.75 and
        // destroys the effect after 2.5 s.
        emitter.maxSize *= glowRate[GlobalVar.Instance.settingsSize];
        emitter.maxEnergy *= glowRate[GlobalVar.Instance.settingsSize];
        emitter.maxEmission *= glowRate[GlobalVar.Instance.settingsSize];

        // 烟花爆炸音效
        soundController.PlayExplodeSound(fwType);

        // 标志已爆炸过
        isExploded = true;

        // 几秒后烟花删除
        Destroy(exp, glowDelay[GlobalVar.Instance.settingsSize]);
    }
}
