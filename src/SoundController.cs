using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioClip[] shootSounds;
    public AudioClip[] explodeSounds;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 射炮烟花时的声音（随机选择一种声音）
    /// </summary>
    public void PlayShootSound()
    {
        if (GlobalVar.Instance.settingsSoundOnOff == 0)
            return;

        int idx = Random.Range(0, shootSounds.Length);
        audio.PlayOneShot(shootSounds[idx], 1f);
    }

    /// <summary>
    /// 烟花爆炸时的声音（每种烟花一种声音）
    /// </summary>
    public void PlayExplodeSound(int fwIdx)
    {
        if (GlobalVar.Instance.settingsSoundOnOff == 0)
            return;

        // Wraps the firework type so extra firework prefabs reuse sounds. An empty explodeSounds
        // throws here.
        fwIdx = fwIdx % explodeSounds.Length;
        audio.PlayOneShot(explodeSounds[fwIdx], 1f);
    }
}
