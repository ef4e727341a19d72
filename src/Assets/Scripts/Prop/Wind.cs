/*
 * Ties the wind sound to the UI buttons. From Start, the right button calls Play, which starts
 * SoundType.Feng on bgm2 through PlayBgm2, and the left button pauses bgm2, both only while the
 * object named Wind is active. Item 20316 triggers ShowMagic, which stops that sound, briefly
 * blocks input and then puts Wind's Prop into the ItemPack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wind : BaseProp
{
    protected override void Start()
    {
        base.Start();
        Singleton<UIGameManager>.Instance.rightBtn.GetComponent<Button>().onClick.AddListener(Play);
        Singleton<UIGameManager>.Instance.leftBtn.GetComponent<Button>().onClick.AddListener(Pause);
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20316, ShowMagic);
    }

    private void ShowMagic()
    {
        // Pausing first stops the wind sound before the Wind object is handed to the pack.
        Pause();
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("MagicBang2");
        StartCoroutine(Delety(0.7f, () =>
        {
            CloseObj("MagicBang2");
            Singleton<ItemPack>.Instance.PutIn(GetObj("Wind").GetComponent<Prop>(), null);
            Singleton<UIGameManager>.Instance.isGameStart = true;
        }));
    }

    private void Play()
    {
        if (GetObj("Wind").activeSelf)
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayBgm2(SoundType.Feng, true);
            }
        }
    }

    private void Pause()
    {
        if (GetObj("Wind").activeSelf)
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.bgm2.Pause();
            }
        }
    }
}
