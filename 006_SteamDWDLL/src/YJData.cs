/*
 * Groups the player-data stores into one object reached through public fields such as bag, chapter
 * or mail. Init builds each store with new and then calls that store's own Init. Clear asks each
 * store to empty itself and keeps the same instances. The fields stay null until Init runs, so
 * calling Clear before Init throws a NullReferenceException at the first field.
 */
using UnityEngine;

public class YJData
{
    public YJDataRole role;
    public YJDataGirl girl;
    public YJDataPlotCopy plotCopy;
    public YJDataVideo video;
    public YJDataBag bag;
    public YJDataShop shop;
    public YJDataSign sign;
    public YJDataActivity activity;
    public YJDataMessage message;
    public YJDataStroyLine stroyLine;
    public YJDataStroy stroy;
    public YJDataCharacter character;
    public YJDataMail mail;
    public YJDataWardrobe wardrobe;
    public YJDataCharacterWardrobe characterWardrobe;
    public YJDataChapter chapter;
    public YJDataGuide guide;



    public YJData() { }

    /// <summary>
    /// Stores are created and initialised one at a time, in field order. Calling Init again
    /// replaces every store with a new instance, so references taken to the old stores stop seeing
    /// updates.
    /// </summary>
    public void Init()
    {
        role = new YJDataRole();
        role.Init();

        girl = new YJDataGirl();
        girl.Init();

        plotCopy = new YJDataPlotCopy();
        plotCopy.Init();

        video = new YJDataVideo();
        video.Init();

        bag = new YJDataBag();
        bag.Init();

        shop = new YJDataShop();
        shop.Init();

        sign = new YJDataSign();
        sign.Init();

        activity = new YJDataActivity();
        activity.Init();

        message = new YJDataMessage();
        message.Init();

        stroyLine = new YJDataStroyLine();
        stroyLine.Init();

        stroy = new YJDataStroy();
        stroy.Init();

        character = new YJDataCharacter();
        character.Init();

        mail = new YJDataMail();
        mail.Init();

        wardrobe = new YJDataWardrobe();
        wardrobe.Init();

        characterWardrobe = new YJDataCharacterWardrobe();
        characterWardrobe.Init();

        chapter = new YJDataChapter();
        chapter.Init();

        guide = new YJDataGuide();
        guide.Init();


    }

    /// <summary>
    /// Empties the stores in place instead of recreating them, so references held elsewhere stay
    /// valid.
    /// </summary>
    public void Clear()
    {
        role.Clear();
        girl.Clear();
        plotCopy.Clear();
        video.Clear();
        bag.Clear();
        shop.Clear();
        sign.Clear();
        activity.Clear();
        message.Clear();
        stroyLine.Clear();
        stroy.Clear();
        character.Clear();
        mail.Clear();
        wardrobe.Clear();
        characterWardrobe.Clear();
        chapter.Clear();
        guide.Clear();
    }
}
