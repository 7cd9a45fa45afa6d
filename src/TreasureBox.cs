/*
 * A treasure box that picks an item type weighted toward the current job's equipment type, then a
 * random key of that type, and shows that item's sprite. Executing it asks before opening when the
 * job can use the item, and otherwise opens it at once. Opening empties the box and plays the
 * reveal. It then equips a weapon or scroll, applies a drug's quantity to the player's HP, or
 * sells an unusable item for coins, and returns control through the stored callback in each case.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureBox : Facility
{
    [SerializeField]
    private Sprite _openSprite;

    [SerializeField]
    private GameObject _treasure;

    //見た目を変えるものを識別する
    private ItemType _treasureType = ItemType.Weapon;

    //獲得する武器や魔法を識別する
    private string _treasureKey = string.Empty;

    /// <summary>
    /// This starts true and is recomputed only for weapons and scrolls in Execute, so a drug can
    /// always be taken.
    /// </summary>
    private bool _canGet = true;

    public ItemType TreasureType { get { return _treasureType; } }
    public string TreasureKey { get { return _treasureKey; } }

    public override void Init()
    {
        base.Init();

        // The type must be set first, because the key is drawn at random from that type.
        SetTreasureType();

        _treasureKey = SingletonExcelData<LevelData>.Entity.GetTreasureKeyAtRandom(_treasureType);

        _treasure.GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(_treasureKey);
    }

    private void SetTreasureType()
    {
        //得意なやつのほうに寄せちゃう
        string favoriteItem = SingletonExcelData<JobData>.Entity.GetItemData(SingletonJsonData<UserData>.Entity.CurrentJobKey).DataList[JobDataKeyNo.EQUIPMENT_TYPE];
        // Jobs whose equipment type is neither scroll nor weapon get weights of 30/25/25.
        // Otherwise the job's own type gets 30 and the other equipment type 20.
        Dictionary<ItemType, int> probabilityDict = new Dictionary<ItemType, int>()
        {
            [ItemType.Drug] = 30,
            [ItemType.Scroll] = 25,
            [ItemType.Weapon] = 25
        };
        if (favoriteItem == ItemType.Scroll.ToString())
        {
            probabilityDict = new Dictionary<ItemType, int>()
            {
                [ItemType.Drug] = 30,
                [ItemType.Scroll] = 30,
                [ItemType.Weapon] = 20
            };
        }
        else if (favoriteItem == ItemType.Weapon.ToString())
        {
            probabilityDict = new Dictionary<ItemType, int>()
            {
                [ItemType.Drug] = 30,
                [ItemType.Scroll] = 20,
                [ItemType.Weapon] = 30
            };
        }
        _treasureType = ProbabilityCalclator.DetermineFromDict(probabilityDict);

        //もし1フロアだったら
        if (DungeonData.CurrentHerarchy == 1)
        {
            // On floor 1 a drug is never chosen: the job's own equipment type wins, and other jobs
            // get a scroll or a weapon from DetectFromPercent(50).
            if (favoriteItem == ItemType.Scroll.ToString())
            {
                _treasureType = ItemType.Scroll;
            }
            else if (favoriteItem == ItemType.Weapon.ToString())
            {
                _treasureType = ItemType.Weapon;
            }
            else
            {
                _treasureType = ProbabilityCalclator.DetectFromPercent(50) ? ItemType.Scroll : ItemType.Weapon;
            }
        }

        //もしボス部屋だったら(これが最後にないと上書きされる可能性がある)
        if (DungeonData.CurrentHerarchy == 40 || DungeonData.CurrentHerarchy == 50 || SingletonMonoBehaviour<MapManager>.Instance.IsLastBossHerarchy)
        {
            // The enum index cycles with the facility count, as 1 plus the count mod 3; counts 0,
            // 1 and 2 give indexes 1, 2 and 3, and then the cycle repeats.
            int typeNo = 1 + SingletonMonoBehaviour<MapManager>.Instance.FacilityChunk.FacilityList.Count % 3;
            _treasureType = EnumUtility.NoToType<ItemType>(typeNo);
            return;
        }
    }

    /// <summary>
    /// Sets the type, key and sprite directly, with no random picks; _canGet is still worked out in
    /// Execute.
    /// </summary>
    public void SetTreasure(ItemType treasureType, string treasureKey)
    {
        _treasureType = treasureType;
        _treasureKey = treasureKey;
        _treasure.GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(_treasureKey);
    }

    /// <summary>
    /// Marks the box invalid, reports it to the facility chunk and shows the open sprite; the item
    /// object is not touched here.
    /// </summary>
    public void Empty()
    {
        _isValid = false;
        SingletonMonoBehaviour<MapManager>.Instance.FacilityChunk.EmptyTreasureBox(this);
        GetComponent<SpriteRenderer>().sprite = _openSprite;
    }

    public override void Execute(System.Action callback)
    {
        base.Execute(callback);

        System.Action yesFunction = () =>
        {
            StartCoroutine(this.DelayMethod(GameDataFormat.CLOSE_WINDOW_TIME, Open));
        };

        // For equipment, _canGet is refreshed on every Execute from whether the current job can
        // equip this type.
        if (_treasureType != ItemType.Drug)
        {
            _canGet = SingletonExcelData<JobData>.Entity.CanEquip(SingletonJsonData<UserData>.Entity.CurrentJobKey, _treasureType);
        }

        string mainText = string.Empty;
        if (_treasureType == ItemType.Weapon)
        {
            mainText = SingletonExcelData<TextData>.Entity.Get("TreasureWeapon");
        }
        else if (_treasureType == ItemType.Scroll)
        {
            mainText = SingletonExcelData<TextData>.Entity.Get("TreasureScroll");
        }
        else if (_treasureType == ItemType.Drug)
        {
            mainText = SingletonExcelData<TextData>.Entity.Get("TreasureDrag");
        }
        // Only a usable item gets a prompt, where No hides the window and returns control. An
        // unusable item opens after 0.2 seconds with no choice.
        if (_canGet)
        {
            SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Show(mainText, SingletonExcelData<TextData>.Entity.Get("YES"), yesFunction + SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide, SingletonExcelData<TextData>.Entity.Get("NO"), callback + SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide);
        }
        else
        {
            StartCoroutine(this.DelayMethod(0.2f, Open));
        }
    }

    /// <summary>
    /// Timing from the start of Open: for a usable item the flash comes at 1 s and FinishedOpen at
    /// 1.25 s. For an unusable one the coin animation comes at 1 s, the flash at 2 s and
    /// FinishedOpen at 2.25 s.
    /// </summary>
    private void Open()
    {
        Empty();

        //武器や魔法だったらとっておく
        if (_treasureType == ItemType.Weapon || _treasureType == ItemType.Scroll)
        {
            // Weapons and scrolls enter the equipment book even when they are then sold for coins.
            SingletonJsonData<UserData>.Entity.RegisterBook(BookType.Equipment, _treasureKey);
        }

        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenTreasureBox", 0f);
        _treasure.SetActive(true);
        TweenPosition tween = _treasure.GetComponent<TweenPosition>();
        tween.PlayForward();

        float tweenDelay = 1f;

        //装備できないアイテムの時はコインに変換してから
        if (!_canGet)
        {
            if (_treasureType == ItemType.Weapon)
            {
                SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.SetInfo(SingletonExcelData<TextData>.Entity.Get("CanNotEquipWeapon"));
            }
            else if (_treasureType == ItemType.Scroll)
            {
                SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.SetInfo(SingletonExcelData<TextData>.Entity.Get("CanNotEquipScroll"));
            }
            StartCoroutine(this.DelayMethod(tweenDelay, () =>
            {
                FlipAnimation flipAnimation = _treasure.AddComponent<FlipAnimation>();
                flipAnimation.Init("coin", "Coin_{0}", 1, 4, false, false, 0.1666f);
                flipAnimation.Play();
                SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_GetCoin", 0f);
            }));
            // Pushes the flash and the finish back by the second the coin animation takes.
            tweenDelay += 1f;
        }

        StartCoroutine(this.DelayMethod(tweenDelay, () =>
        {
            FlashingAnimation.Begin(_treasure, 0.02f, 7);
            SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_GetItem", 0f);
        }));

        StartCoroutine(this.DelayMethod(tweenDelay + 0.25f, FinishedOpen));
    }

    private void FinishedOpen()
    {
        //装備できないアイテムはコインに変える
        if (_canGet)
        {
            string resultText = string.Empty;
            if (_treasureType == ItemType.Weapon || _treasureType == ItemType.Scroll)
            {
                resultText = _treasureType == ItemType.Weapon ? SingletonExcelData<TextData>.Entity.Get("EquipmentWeapon") : SingletonExcelData<TextData>.Entity.Get("EquipmentScroll");
                resultText = string.Format(resultText, SingletonExcelData<EquipmentData>.Entity.GetName(_treasureKey));
            }
            else if (_treasureType == ItemType.Drug)
            {
                int quantity = SingletonExcelData<DrugData>.Entity.GetQuantity(_treasureKey);
                // HP changes before the message is chosen. The curse is checked before the
                // blessing, so its text wins when both are active.
                SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player.ChangeCurrentHP(quantity);
                if (DungeonData.IsEnabledStatueEffect(StatueEffectType.SuckingBloodCurse))
                {
                    resultText = SingletonExcelData<TextData>.Entity.Get("CurseDisableDrug");
                }
                else if (DungeonData.IsEnabledStatueEffect(StatueEffectType.LifeBlessing))
                {
                    resultText = string.Format(SingletonExcelData<TextData>.Entity.Get("DrinkDoubleDrug"), quantity);
                }
                else
                {
                    resultText = string.Format(SingletonExcelData<TextData>.Entity.Get("DrinkDrug"), quantity);
                }
            }

            if (_treasureType == ItemType.Weapon || _treasureType == ItemType.Scroll)
            {
                // The item's name is put in the message before the equipment change.
                DungeonData.ChangeEquipment(_treasureKey);
            }
            SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.SetInfo(resultText);
        }
        else
        {
            // An unusable item is sold for its sale value, and the text is added with AddInfo
            // after the cannot-equip message from Open.
            int sale = SingletonExcelData<EquipmentData>.Entity.GetSale(_treasureKey);
            DungeonData.FluctuateCoin(sale);
            string conversionText = string.Format(SingletonExcelData<TextData>.Entity.Get("ConvertEquipment"), SingletonExcelData<EquipmentData>.Entity.GetName(_treasureKey), sale);
            SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.AddInfo(conversionText);
        }
        // Runs in both branches, once the whole open sequence has finished.
        _callback.Invoke();
    }
}
