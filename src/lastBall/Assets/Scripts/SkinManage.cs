/*
 * Drives a skin-selection screen that shows one skin model at a time, lets the player step left or
 * right through the skins, and buy or equip the one shown. All lasting state is in PlayerPrefs:
 * "skin_index" holds the equipped skin, "buySkin_N" set to 1 marks skin N as bought, and
 * "noteNumber" holds the note balance. Each time the panel is enabled, browsing resets to the
 * equipped skin and updateBall redraws the models, arrows, price badges and buy/use/using buttons.
 * The move methods change index and redraw, while buySkin and useSkin save to PlayerPrefs and only
 * switch the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinManage : MonoBehaviour
{
    public GameObject[] model; //皮肤模型数组
    /// <summary>
    /// Skin being browsed, used as an index into both model and PRICE; it can differ from the saved
    /// "skin_index" until useSkin runs.
    /// </summary>
    public int index;//皮肤索引
    public GameObject leftMoveBtn;//向左移动按钮
    public GameObject rightMoveBtn;//向右移动按钮
    /// <summary>
    /// Note cost per skin, matched to model by position; a price of 0 lets updateBall offer the
    /// skin for use without buying.
    /// </summary>
    public int[] PRICE;//皮肤价格数组
    public Text noteNumberText;//音符数量
    public Text lessNote_tip;//音符不足提示
    
    public Text current_price;//当前皮肤价格
    public Image free_price;//免费标识
    public Image own_skin;//已经购买皮肤
    public Image Image_note;//音符图标
    public Button buyBtn;//购买皮肤按钮
    public Button useBtn;//使用皮肤按钮
    public Button usingBtn;//正在使用按钮
    // Start is called before the first frame update
    void Start()
    {
    }
    private void OnEnable()
    {
        // Each opening starts on the equipped skin, e.g. a saved "skin_index" of 3 shows model 3.
        initData();
    }
    // Update is called once per frame
    void Update()
    {
     
    }

    /// <summary>
    /// 返回主菜单
    /// </summary>
    public void hideSelf()
    {
        gameObject.SetActive(false);
        for (int i = 0; i < model.Length; i++)
        {
            model[i].SetActive(false);
        }
    }
    void initData()
    {
        // Falls back to skin 0 when nothing has been saved yet.
        index = PlayerPrefs.GetInt("skin_index", 0);
        updateBall();
    }
    public void updateBall()//更新皮肤
    {
        for (int i = 0; i < model.Length; i++)
        {
            if (i == index)
            {
                model[i].SetActive(true);
            }
            else
            {
                model[i].SetActive(false);
            }
        }

        // Index 0 hides the left arrow, index 6 is treated as the last skin and hides the right
        // arrow, and any other index shows both.
        if (index == 0)//如果是第一位，左键不显示
        {
            leftMoveBtn.SetActive(false);
            rightMoveBtn.SetActive(true);
        }
        else if (index == 6)//如果是最后一位，右键不显示
        {
            leftMoveBtn.SetActive(true);
            rightMoveBtn.SetActive(false);
        }
        else
        {
            leftMoveBtn.SetActive(true);
            rightMoveBtn.SetActive(true);
        }

        // Ownership is checked before price, so a bought skin shows the owned badge whatever PRICE
        // holds.
        if (PlayerPrefs.GetInt("buySkin_" + index, 0) == 1)//如果是已经购买皮肤
        {
            current_price.gameObject.SetActive(false);
            own_skin.gameObject.SetActive(true);
            Image_note.gameObject.SetActive(false);
            free_price.gameObject.SetActive(false);

            // Comparing with the saved equipped index decides between the "using" button and the
            // "use" button.
            if (index == PlayerPrefs.GetInt("skin_index", 0))
            {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(false);
                usingBtn.gameObject.SetActive(true);
            }
            else
            {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(true);
                usingBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (PRICE[index] == 0)//如果是免费赠送
            {
                free_price.gameObject.SetActive(true);
                current_price.gameObject.SetActive(false);
                Image_note.gameObject.SetActive(false);
                own_skin.gameObject.SetActive(false);

                if (index == PlayerPrefs.GetInt("skin_index", 0))
                {
                    buyBtn.gameObject.SetActive(false);
                    useBtn.gameObject.SetActive(false);
                    usingBtn.gameObject.SetActive(true);
                }
                else
                {
                    buyBtn.gameObject.SetActive(false);
                    useBtn.gameObject.SetActive(true);
                    usingBtn.gameObject.SetActive(false);
                }
            }
            else//如果需要花费音符购买
            {
                // An unbought priced skin shows its cost with the note icon and offers only the
                // buy button.
                current_price.gameObject.SetActive(true);
                current_price.text = PRICE[index].ToString();
                Image_note.gameObject.SetActive(true);
                free_price.gameObject.SetActive(false);
                own_skin.gameObject.SetActive(false);
                buyBtn.gameObject.SetActive(true);
                useBtn.gameObject.SetActive(false);
                usingBtn.gameObject.SetActive(false);
            }
        }
    }
    public void leftMove()//向左切换皮肤
    {
        // At 0 the index is left as is, and updateBall redraws the same screen.
        if (index == 0)//如果是第一位，左键不显示
        {
            leftMoveBtn.SetActive(false);
            rightMoveBtn.SetActive(true);
        }
        else
        {
            index--;
            leftMoveBtn.SetActive(true);
            rightMoveBtn.SetActive(true);
        }
        updateBall();
    }
    public void rightMove()//向右
    {
        if (index == 6)//如果是最后一位，右键不显示
        {
            leftMoveBtn.SetActive(true);
            rightMoveBtn.SetActive(false);
        }
        else
        {
            index++;
            leftMoveBtn.SetActive(true);
            rightMoveBtn.SetActive(true);
        }
        updateBall();
    }
    public void buySkin()//购买皮肤
    {
        int noteNumber = PlayerPrefs.GetInt("noteNumber", 0);

        // For example, 150 notes and a price of 100 leaves 50; with 80 notes nothing is saved and
        // the tip plays instead.
        if (noteNumber >= PRICE[index])
        {
            PlayerPrefs.SetInt("noteNumber", noteNumber - PRICE[index]);
            PlayerPrefs.Save();

            noteNumberText.text = PlayerPrefs.GetInt("noteNumber", 0).ToString();

            buyBtn.gameObject.SetActive(false);
            useBtn.gameObject.SetActive(true);
            usingBtn.gameObject.SetActive(false);
            // Saving the flag makes later updateBall calls show this skin as owned.
            PlayerPrefs.SetInt("buySkin_" + index, 1);
            PlayerPrefs.Save();

        }
        else
        {
            // Starting "Tips" on layer 0 at time 0 restarts the tip on every failed tap.
            lessNote_tip.GetComponent<Animator>().Play("Tips", 0, 0);


        }
    }
    public void useSkin()//使用皮肤
    {
        // Saving the index equips the skin, so the next OnEnable opens on it and updateBall shows
        // "using".
        PlayerPrefs.SetInt("skin_index", index);
        PlayerPrefs.Save();

        buyBtn.gameObject.SetActive(false);
        useBtn.gameObject.SetActive(false);
        usingBtn.gameObject.SetActive(true);

    }

}
