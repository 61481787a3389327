/*
 * Queues floating reward tips and plays them one at a time. Each reward method instantiates a
 * hidden tip item under the root given to SetData, and Run activates and animates only the head of
 * the queue, destroying it once it reports done. SetData must run before any reward call; without
 * a root or prefab, CreateTip returns null and the reward methods use that result directly.
 */
using static ConfigDefYKQ;
using System.Collections.Generic;
using UnityEngine;

public class YKQUiPrizeTip : MonoBehaviour
{
    private Transform root;
    private float tipZ;

    private List<YKQUiPrizeTipItem> tipItemList = new List<YKQUiPrizeTipItem>();

    public void Init()
    {
    }

    public void Run(float _time)
    {
        if (tipItemList != null && tipItemList.Count > 0)
        {
            // Only the first item is shown and moved. The next one starts on the Run after this
            // one is removed, so tips never overlap.
            tipItemList[0].gameObject.SetActive(true);
            tipItemList[0].Run(_time);
            if (tipItemList[0].IsDel())
            {
                // Destroy is deferred to the end of the frame, but the item leaves the list right
                // away, so it is not run again.
                GameObject.Destroy(tipItemList[0].gameObject);
                tipItemList.RemoveAt(0);
            }
        }
    }

    public void Clear()
    {
        for (int i = 0; i < tipItemList.Count; i++)
        {
            GameObject.DestroyImmediate(tipItemList[i].gameObject);
        }
        tipItemList.Clear();
    }

    public void SetData(Transform _root, float _tipZ = 0)
    {
        root = _root;
        tipZ = _tipZ;
    }

    /// <summary>
    /// Maps the equipment's effect code to one stat tip, scaled by count. For example, effect 1
    /// with value 50 and count 3 shows Money(150). An unknown ID, or any code outside 1 to 7, 9, 10
    /// and 12, shows nothing.
    /// </summary>
    public void UseEquip(int _equipID, int _count)
    {
        YKQEquip equipData = MyGirl.configMgr.ykq.GetEquip(_equipID);
        if (equipData != null)
        {
            if (equipData.effect == 1)
            {
                Money(equipData.value * _count);
            }
            else if(equipData.effect == 3)
            {
                Heart(equipData.value * _count);
            }
            else if(equipData.effect == 2)
            {
                Health(equipData.value * _count);
            }
            else if(equipData.effect == 4)
            {
                Talent(equipData.value * _count);
            }
            else if(equipData.effect == 5)
            {
                GirlHeart(equipData.value * _count);
            }
            else if(equipData.effect == 6)
            {
                Charm(equipData.value * _count);
            }
            else if(equipData.effect == 7)
            {
                Favor(equipData.value * _count);
            }
            else if(equipData.effect == 9)
            {
                Power(equipData.value * _count);
            }
            else if(equipData.effect == 10)
            {
                Diamond(equipData.value * _count);
            }
            else if(equipData.effect == 12)
            {
                Hot(equipData.value * _count);
            }
        }
    }

    public void Money(int _money)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Money(_money);
    }

    public void Diamond(int _diamond)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Diamond(_diamond);
    }

    public void Heart(int _heart)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Heart(_heart);
    }

    public void GirlHeart(int _heart)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.GirlHeart(_heart);
    }

    public void Power(int _power)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Power(_power);
    }

    public void Health(int _health)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Health(_health);
    }

    public void Charm(int _charm)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Charm(_charm);
    }

    public void Favor(int _favor)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Favor(_favor);
    }

    public void Hot(int _hot)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Hot(_hot);
    }

    public void Talent(int _talent)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Talent(_talent);
    }

    /// <summary>
    /// Shows the equipment icon with its count instead of a stat sprite.
    /// </summary>
    public void Equip(int _ID, int _count)
    {
        YKQUiPrizeTipItem item = CreateTip();
        item.Equip(_ID, _count);
    }

    private YKQUiPrizeTipItem CreateTip()
    {
        if (root != null && MyGirl.sceneMgr.ykq.resources.prizeTipItem != null)
        {
            GameObject prefab = Instantiate(MyGirl.sceneMgr.ykq.resources.prizeTipItem, root);
            prefab.transform.localScale = Vector3.one;
            // The tip starts at the root origin, and Init then sets its rise target from y 0,
            // which gives 100. It stays inactive until it reaches the head of the queue.
            prefab.transform.localPosition = Vector3.zero;
            YKQUiPrizeTipItem item = prefab.GetComponent<YKQUiPrizeTipItem>();
            item.Init(tipZ);
            prefab.SetActive(false);
            tipItemList.Add(item);
            return item;
        }
        return null;
    }
}
