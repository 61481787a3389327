/*
 * Company roster grid with one scaled card per character other than the heroine, four per row,
 * each with a compose button placed below it. Init records the scroll content's starting position
 * and size and sets up the currency bar. Clear destroys all spawned cards and buttons and restores
 * the content, so Open always rebuilds from config. Clicking a card pauses every card's video
 * icon, hides this panel without clearing it and opens characterInfo for that ID, so the cards
 * survive and PlayCardVideoIcon can restart them later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacter : MonoBehaviour
{
    public YJUiCard cardPrefab;
    /// <summary>
    /// Because this field is public, the scene can replace this default; it scales the spawned
    /// cards and also sets the width and height used for layout.
    /// </summary>
    public Vector3 CARD_SCALE = new Vector3(0.55f,0.55f,0.55f);
    public YJUiCompanyCharacterComposeBtn composeBtnPrefab;
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public ScrollRect cardScroll;

    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    private List<YJUiCard> cardList = new List<YJUiCard>();
    private List<YJUiCompanyCharacterComposeBtn> composeBtnList = new List<YJUiCompanyCharacterComposeBtn>();

    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);

        myInfo.Init();
        // Shows money, diamond and piece totals, which UpdateRoleInfo refreshes.
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.PIECE);

        scrollPos = cardScroll.content.localPosition;
        scrollWidth = cardScroll.content.rect.width;
        scrollHeight = cardScroll.content.rect.height;
        Close();
    }

    void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Returns to the index panel; Close then destroys the grid.
        MyGirl.sceneMgr.yj.ui.company.index.Open();
        this.Close();
    }

    public void Clear()
    {
        cardScroll.content.localPosition = scrollPos;
        cardScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);
        for (int i = 0; i < cardList.Count; ++i)
        {
            DestroyImmediate(cardList[i].gameObject);
        }
        cardList.Clear();

        for (int i = 0; i < composeBtnList.Count; ++i)
        {
            DestroyImmediate(composeBtnList[i].gameObject);
        }
        composeBtnList.Clear();
    }

    public void UpdateUi()
    {
        UpdateRoleInfo();

        for (int i = 0; i < cardList.Count; ++i)
        {
            cardList[i].UpdateUi();
        }
        for (int i = 0; i < composeBtnList.Count; ++i)
        {
            composeBtnList[i].UpdateUi();
        }
    }

    /// <summary>
    /// Refreshes the currency bar, only the first card with that ID, and every compose button.
    /// </summary>
    public void UpdateUi(int _characterID)
    {
        UpdateRoleInfo();

        for (int i = 0; i < cardList.Count; ++i)
        {
            if(cardList[i].GetID() == _characterID)
            {
                cardList[i].UpdateUi();
                break;
            }
        }
        for (int i = 0; i < composeBtnList.Count; ++i)
        {
            composeBtnList[i].UpdateUi();
        }
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
        CreateList();
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    private void CreateList()
    {
        List<ConfigDefYJ.YJCharacter> list = MyGirl.configMgr.yj.GetCharacterList();
        // Both prefabs are required; if either is missing, nothing is built.
        if (list != null && list.Count > 0 && cardPrefab != null && composeBtnPrefab != null)
        {
            float itemWidth = cardPrefab.GetWidth() * CARD_SCALE.x;
            float itemHeight = cardPrefab.GetHeight() * CARD_SCALE.y;
            float itemComposeBtnWidth = composeBtnPrefab.GetWidth();
            float itemHeightGap = 20.0f;
            float itemWidthGap = 50.0f;
            // Each row's height is the card height plus the button height plus two gaps, one above
            // and one below the button.
            float itemComposeBtnHeight = composeBtnPrefab.GetHeight() + itemHeightGap * 2;

            // Same centring as in the picker grid: scrollWidth/2 minus half of a four-card row,
            // 4*itemWidth + 3*gap. For example, a scaled width of 110 and a gap of 50 give
            // scrollWidth/2 - 295.
            float beginPosX = scrollWidth / 2.0f - (itemWidthGap / 2.0f) - itemWidth * 2 - itemWidthGap;

            float currItemPosY = itemHeightGap * 1 * -1;
            float currItemPosX = beginPosX;

            float totalHeight = 0;

            float leftCol = 0;

            for (int i = 0; i < list.Count; ++i)
            {
                // Only the heroine is skipped; unlike the chapter picker, locked characters still
                // get a card here.
                if(list[i].id == MyGirl.configMgr.yj.GetBase().heroineID)
                {
                    continue;
                }
                GameObject itemCardObj = GameObject.Instantiate(cardPrefab.gameObject, cardScroll.content.transform);
                itemCardObj.transform.localScale = CARD_SCALE;
                itemCardObj.transform.localPosition = new Vector3(currItemPosX, currItemPosY, 0);
                YJUiCard card = itemCardObj.GetComponent<YJUiCard>();
                card.Init();
                card.clickFun = CardClick;
                // This call receives the whole config entry rather than just its id.
                card.SetData(list[i], true, true, true, true, true, true);
                cardList.Add(card);

                GameObject itemComposeBtnObj = GameObject.Instantiate(composeBtnPrefab.gameObject,cardScroll.content.transform);
                itemComposeBtnObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // Centres the button under the card: x moves by half the card width minus half the
                // button width, and y drops by the card height plus one gap.
                itemComposeBtnObj.transform.localPosition = new Vector3(card.transform.localPosition.x + itemWidth / 2 - itemComposeBtnWidth / 2, card.transform.localPosition.y - itemHeight - itemHeightGap,0);
                YJUiCompanyCharacterComposeBtn composeBtn = itemComposeBtnObj.GetComponent<YJUiCompanyCharacterComposeBtn>();
                composeBtn.Init();
                composeBtn.SetData(list[i].id, list[i].composs, list[i].broke, list[i].number);
                composeBtnList.Add(composeBtn);

                // Height grows once for each row started. For example, 5 characters start 2 rows,
                // giving 2*(itemHeight+itemComposeBtnHeight).
                if (leftCol == 0)
                {
                    totalHeight += itemHeight + itemComposeBtnHeight;
                }
                leftCol += 1;
                if (leftCol >= 4)
                {
                    currItemPosX = beginPosX;
                    currItemPosY -= (itemHeight + itemComposeBtnHeight);
                    leftCol = 0;
                }
                else
                {
                    currItemPosX += (itemWidth + itemWidthGap);
                }
            }
            // Adds one gap at the bottom of the last row.
            totalHeight += itemHeightGap;
            if (totalHeight > cardScroll.content.rect.height)
            {
                cardScroll.content.sizeDelta = new Vector2(scrollWidth, totalHeight);
            }
            for (int i = 0; i < composeBtnList.Count; ++i)
            {
                composeBtnList[i].UpdateUi();
            }
        }
    }

    public void CardClick(YJUiCard _card)
    {
        if(_card != null)
        {
            for(int i = 0; i < cardList.Count; ++i)
            {
                cardList[i].VideoIconPause();
            }
            MyGirl.sceneMgr.yj.ui.company.characterInfo.Open();
            MyGirl.sceneMgr.yj.ui.company.characterInfo.SetData(_card.GetID());
            // Uses SetActive rather than Close, so the cards stay in place for the return to this
            // panel.
            this.gameObject.SetActive(false);
        }
    }

    public void PlayCardVideoIcon()
    {
        for (int i = 0; i < cardList.Count; ++i)
        {
            cardList[i].VideoIconPlay();
        }
    }

    /// <summary>
    /// Returns the first entry that is not null, or null when the grid has no cards.
    /// </summary>
    public YJUiCard GetFirstCard()
    {
        if(cardList != null && cardList.Count > 0)
        {
            for (int i = 0; i < cardList.Count; ++i)
            {
                if(cardList[i] != null)
                {
                    return cardList[i];
                }
            }
        }
        return null;
    }
}
