/*
 * Per-scene controller for a puzzle level. On Start it registers its canvas and text with
 * GameManager, reads the current level from JXCurrentLevel, takes that level's Scene from
 * gamePanelArray, and sets up the arrows and the level label. Puzzle scripts route object lookups,
 * item tips, wins and losses through this singleton. A win or loss waits two seconds, plays music,
 * may show an interstitial ad and then pops up the result panel. The arrows tween the level
 * background between positions taken from the Scene, and Next, Reset and Back reload scenes, so
 * this state lasts only until the next reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class UIGameManager : Singleton1<UIGameManager>
{
    [HideInInspector]
    public GameObject[] gameObjects;
    public GameObject tipPanel;

    /// <summary>
    /// Item currently being dragged; while it is set, Update keeps its icon under the cursor.
    /// </summary>
    public ItemGrid currentItemGrid;

    private Vector3 lastPoint = Vector3.zero;

    public Action enterAction;

    /// <summary>
    /// One panel per level, in order; level n uses index n - 1, so currentLevel must lie between 1
    /// and the array length.
    /// </summary>
    public GameObject[] gamePanelArray;
    [HideInInspector]
    public int currentLevel;
    public GameObject SuccessPanel;
    public GameObject FailedPanel;
    public GameObject ItemPack;

    public bool isGameStart;

    /// <summary>
    /// Background positions copied from the Scene's movePos; currentPosition indexes into this
    /// array.
    /// </summary>
    public Vector3[] imagePosition;
    public GameObject leftBtn,rightBtn;

    private GameObject currentBg;

    public GameObject title;
    /// <summary>
    /// Index into imagePosition of the background's current spot; it starts at 0, where only the
    /// right arrow is shown.
    /// </summary>
    private int currentPosition =0;
    public Image gameOverImage;
    public Image gameCompleteImage;


    public GameObject loadPanel;
    public GameObject getTipPanel;

    public Text levelText;

    public Text text;
    [HideInInspector]
    public Scene scene;
    public GameObject successIsNew, failedIsNew;
    [HideInInspector]
    private bool isNew;
    /// <summary>
    /// Cleared while a background tween runs, so extra arrow presses are ignored until
    /// OpenLefrOrRightBtn sets it again.
    /// </summary>
    private bool isClick = true;
    public GameObject notComplete;
    public GameObject TutorialPanel;

    public GameObject successLittleAchievement, failLittleAchievement;
    public Image successLittleAchievementImage, failLittleAchievementImage;
    public GameObject first, over;
    public Transform showLittlePanelTrans;//弹窗生成位置


    private void Start()
    {
        // Lets GameManager parent its click effect to this canvas; the null check lets the scene
        // run without GameManager.
        if (GameManager.Instance != null)
        {
            GameManager.Instance.canvas = transform;
            GameManager.Instance.text = text;
        }

        if (AdmobInterface.instance != null)
        {
            AdmobInterface.instance.example = GetComponent<Example>();
        }

        isGameStart = true;
        // Level 1 is used when no level has been saved.
        currentLevel = PlayerPrefs.GetInt("JXCurrentLevel", 1);
        // Without the First key, the first object is shown instead of loadPanel.
        if (!PlayerPrefs.HasKey("First"))
        {
            first.SetActive(true);
        }
        else
        {
            loadPanel.SetActive(true);
        }
        // Takes the Scene on the current level's panel, initialises it, and copies its background
        // positions.
        scene = gamePanelArray[currentLevel - 1].GetComponent<Scene>();
        scene.Init();
        imagePosition = scene.movePos;
        // Cut levels show no arrows; other levels start at position 0, where only the right arrow
        // applies.
        if(scene.levelType == LevelType.Cut)
        {
            rightBtn.gameObject.SetActive(false);
            leftBtn.gameObject.SetActive(false);
        }
        else
        {
            rightBtn.SetActive(true);
            leftBtn.SetActive(false);
        }
        Init();
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayBgm(SoundType.bgm, true);
        }
    }

    /// <summary>
    /// Shows the tip panel and the item pack, then writes the level label. Chinese word order is
    /// used when the stored language is CN or, with none stored, the system language is Chinese or
    /// Simplified Chinese. Otherwise the label is the localized Level string followed directly by
    /// the number, with no separator added. Level 0 hides the label.
    /// </summary>
    private void Init()
    {
        tipPanel.gameObject.SetActive(true);
        ItemPack.gameObject.SetActive(true);
        if (PlayerPrefs.HasKey("Language"))
        {
            if (PlayerPrefs.GetString("Language") == "CN")
            {
                levelText.text = "第" + currentLevel + "关";

            }
            else
            {
                levelText.text = Singleton1<LocalizationManager>.Instance.GetValue("Level") + currentLevel;

            }
        }
        else
        {
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                levelText.text = "第" + currentLevel + "关";
            }
            else
            {
                levelText.text = Singleton1<LocalizationManager>.Instance.GetValue("Level") + currentLevel;

            }
        }


        if (currentLevel == 0)
        {
            levelText.gameObject.SetActive(false);
        }
    }


    public void ChangeBg(GameObject bg)
    {
        currentBg = bg;
    }

    /// <summary>
    /// Deactivates every level panel and activates the current one. For non-Cut levels it also puts
    /// the Scene's background back at imagePosition[0].
    /// </summary>
    public void LoadLevel()
    {
        foreach (var item in gamePanelArray)
        {
            item.gameObject.SetActive(false);
        }
        print(currentLevel);
        gamePanelArray[currentLevel - 1].SetActive(true);
        if (gamePanelArray[currentLevel - 1].GetComponent<Scene>().levelType != LevelType.Cut)
        {

            currentBg = scene.GetBg();
            currentBg.transform.localPosition = imagePosition[0];
        }
    }


    private void Update()
    {
        if (isGameStart)
        {
            if (Input.GetKeyDown(KeyCode.D))
            {
                PlayerPrefs.DeleteAll();
            }
            // The icon sits 0.2 world units above the cursor, and the two-argument Vector3 sets z
            // to 0.
            if (currentItemGrid != null && isGameStart)
            {
                currentItemGrid.GetIcon().transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y + 0.2f);
            }
        }
    }


    /// <summary>
    /// Makes sure the item pack is visible, gives TipPanel the item's sprite and the optional
    /// callback, then shows the panel.
    /// </summary>
    public void OpenTipPanel(Sprite itemSprite, Action mBack = null)
    {
        if (!ItemPack.activeSelf)
        {
            ItemPack.SetActive(true);
        }
        tipPanel.GetComponent<TipPanel>().ChangeItemImage(itemSprite);
        tipPanel.GetComponent<TipPanel>().RegistAction(mBack);
        tipPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Marks a named achievement as new, then shows FailedPanel after the two-second delay in
    /// Delety.
    /// </summary>
    public void GameOver(string achievementName = null)
    {
        if (!string.IsNullOrEmpty(achievementName))
        {
            ChangeIsNew(achievementName);
        }
        StartCoroutine(Delety(FailedPanel));
    }


    /// <summary>
    /// Waits two seconds, then branches on the panel's GameObject name. A panel named Success plays
    /// the completion music and shows an interstitial when Random.Range(1, 4) returns 2 or 3: two
    /// chances in three, since the integer upper bound is excluded. Any other panel plays the
    /// game-over music and shows an interstitial whenever AdmobInterface exists. The panel opens
    /// last in both cases.
    /// </summary>
    IEnumerator Delety(GameObject panel)
    {
        yield return new WaitForSeconds(2);

        if (panel.name == "Success")
        {
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayBgm(SoundType.GameCompelter, false);
            }
            if (UnityEngine.Random.Range(1, 4) >= 2)
            {
                if (AdmobInterface.instance != null)
                {
                    AdmobInterface.instance.ShowInterstitialIE();
                }
            }

        }
        else
        {
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayBgm(SoundType.GameOver, false);
            }
            if (AdmobInterface.instance != null)
            {
                AdmobInterface.instance.ShowInterstitialIE();
            }


        }
        OpenPanel(panel);
    }

    /// <summary>
    /// At level 24, currentLevel + 1 is 25, so the over object is shown and the level stays.
    /// Otherwise the next level is saved and the active scene reloads, and its Start then reads
    /// JXCurrentLevel.
    /// </summary>
    public void Next()
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.playButton);
        }
        if (currentLevel + 1 > 24)
        {
            over.SetActive(true);
            return;
        }

        currentLevel++;
        if (24 < currentLevel)
        {
            currentLevel = 1;
        }

        PlayerPrefs.SetInt("JXCurrentLevel", currentLevel);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// The JXComplete key marks a level as finished, so only the first win on a level raises
    /// GameManager's unlocked level. For example, the first win on level 5 writes JXComplete5 and
    /// calls Next, and later wins on level 5 skip both steps. The success panel follows two seconds
    /// later.
    /// </summary>
    public void GameCompelete(string achievementName = null)
    {
        if (!string.IsNullOrEmpty(achievementName))
        {
            ChangeIsNew(achievementName);
        }
        if (!PlayerPrefs.HasKey("JXComplete" + currentLevel))
        {
            if (GameManager.Instance != null)
            {
                GameManager.Instance.Next();
            }
            PlayerPrefs.SetInt("JXComplete" + currentLevel, 0);
        }
        StartCoroutine(Delety(SuccessPanel));
    }

    public void OpenImage(CanvasGroup canvas)
    {
        canvas.alpha = 1f;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }

    public void CloseImage(CanvasGroup canvas)
    {
        canvas.alpha = 0f;
        canvas.interactable = false;
        canvas.blocksRaycasts = false;
    }

    public void Reset()
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.playButton);
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Hides the pack only when it holds no items and its merge slot is empty.
    /// </summary>
    public void HideItemPack()
    {
        if (!ItemPack.GetComponent<ItemPack>().HaveItem() && ItemPack.GetComponent<ItemPack>().mergeItem.isEmpty)
        {
            ItemPack.SetActive(false);
        }
    }
    //左箭头
    public void OnLeft()
    {
        // The button sound plays even before the game starts, but movement is blocked then and
        // while a tween runs. Both arrows hide, currentPosition steps one to the left, and the
        // background tweens there in 0.2 s; OpenLefrOrRightBtn brings the arrows back afterwards.
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.playButton);
        }
        if (!isGameStart)
        {
            return;
        }
        if (isClick)
        {
            isClick = false;
            rightBtn.SetActive(false);
            leftBtn.SetActive(false);
            currentPosition--;
            scene.bg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
        }
    }

    /// <summary>
    /// Re-enables input and shows the arrows for the new position. ThreeMove levels use positions
    /// 0, 1 and 2: only the right arrow at 0, both at 1, only the left at 2. Other levels use 0 and
    /// 1. OnLeft and OnRight step without bounds checks, so hiding the arrow at each end is what
    /// keeps currentPosition inside imagePosition.
    /// </summary>
    public void OpenLefrOrRightBtn()
    {
        isClick = true;

        if(scene.levelType == LevelType.ThreeMove)
        {
            if (currentPosition == 0)
            {
                leftBtn.gameObject.SetActive(false);
                rightBtn.gameObject.SetActive(true);
            }
            else if(currentPosition == 1)
            {
                rightBtn.gameObject.SetActive(true);
                leftBtn.gameObject.SetActive(true);
            }
            else
            {
                leftBtn.gameObject.SetActive(true);
                rightBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (currentPosition == 0)
            {
                leftBtn.gameObject.SetActive(false);
                rightBtn.gameObject.SetActive(true);
            }
            else if (currentPosition == 1)
            {
                rightBtn.gameObject.SetActive(false);
                leftBtn.gameObject.SetActive(true);
            }
        }

    }
    //右箭头
    public void OnRight()
    {
        // Mirror of OnLeft that steps one position to the right.
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.playButton);
        }
        if (!isGameStart)
        {
            return;
        }
        if (isClick)
        {
            isClick = false;
            rightBtn.SetActive(false);
            leftBtn.SetActive(false);
            currentPosition++;
            scene.bg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
        }
    }


    /// <summary>
    /// Moves the background straight to position num, clamped to 0 or 1; for example, 3 becomes 1.
    /// The equality test uses num before clamping, so a call with 3 while already at 1 still starts
    /// a tween.
    /// </summary>
    public void ChangeBgPosition(int num)
    {
        if (currentPosition == num)
        {
            return;
        }
        else
        {
            currentPosition = Mathf.Clamp(num, 0, 1);
            scene.bg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
        }
    }

    public void OnBackBtn()
    {
        // Asks the start scene to open ChoicePanel, then loads that scene.
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.playButton);
        }
        PlayerPrefs.SetString("OpenPanel", "ChoicePanel");
        SceneManager.LoadScene("StartGame");
    }


    /// <summary>
    /// Pops a panel in: it starts at scale 0 with a fully transparent image, grows to scale 1 over
    /// 0.5 s, and then its image turns half-transparent black. The panel needs an Image component.
    /// </summary>
    public void OpenPanel(GameObject panel)
    {

        panel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        panel.transform.localScale = Vector3.zero;
        panel.SetActive(true);

        panel.transform.DOScale(1, 0.5f).OnComplete(() =>
        {
            panel.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
        });
    }


    public void ClosePanel(GameObject panel)
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.CloseWindows);
        }
        panel.SetActive(false);

    }

    public void OnShare()
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.playButton);
        }
        if (GameManager.Instance != null)
        {
            GameManager.Instance.Share();
        }
    }

    public void HidePlayer()
    {
        scene.HidePlayer();
    }

    /// <summary>
    /// Acts only for achievements that AchievementManager does not hold yet: it stores the name as
    /// a PlayerPrefs key with value 1 and shows the new badges on both result panels.
    /// </summary>
    public void ChangeIsNew(string name)
    {
        if (!Singleton1<AchievementManager>.Instance.ContainsAchievement(name))
        {
            PlayerPrefs.SetInt(name, 1);
            successIsNew.SetActive(true);
            failedIsNew.SetActive(true);
        }
    }

    /// <summary>
    /// GetObj, CloseObj and OpenObj pass the name on to the current level's Scene.
    /// </summary>
    public GameObject GetObj(string name)
    {

        return scene.GetObj(name);

    }

    public void CloseObj(string name)
    {
        scene.CloseObj(name);
    }

    public void OpenObj(string name)
    {
        scene.OpenObj(name);
    }

    /// <summary>
    /// Switches on whether the object's Image receives clicks; the object needs an Image component,
    /// as does the one given to CloseImageRaycast.
    /// </summary>
    public void OpenImageRaycast(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget = true;

    }

    public void CloseImageRaycast(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget = false;
    }

    

}
