/*
 * At Start, gives each achievement the sprite whose name contains its id as text. It then logs the
 * id of the first achievement still without a sprite and stops checking.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public ItemGrounp itemGrounp;
    public AchievementGrounp achievementGrounp;
    public Sprite[] sprites;

    void Start()
    {
        Init();
    }

    public  void Init()
    {
        foreach (var item in achievementGrounp.achievementGrounps)
        {
            foreach (var sp in sprites)
            {
                // This tests containment, not equality, so id 12 also matches a sprite named 112.
                // The last matching sprite in the array wins.
                if (sp.name.Contains(item.id.ToString()))
                { item.sprite = sp; }
            }
        }
        foreach (var item in achievementGrounp.achievementGrounps)
        {
            if (item.sprite == null)
            {
                print("图片为空,id为" + item.id);
                return;
            }
        }
    }
}
