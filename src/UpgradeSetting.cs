/*
 * Keeps four upgrade levels and maps them to entries of a shared upgrade config list. Upgrade
 * raises the level for index 0, 1 or 2, and UpdateValue then reloads the cached values from
 * GetSetting. GetSetting returns null for a capped or absent setting; otherwise it walks the
 * config through nextUpgradeIndex until it reaches the item for the requested index.
 */
using UnityEngine;

public class UpgradeSetting : MonoBehaviour
{
    public static UpgradeSetting Instance;

    
    public UpgradeConfig upgradeConfig;
    public int LevelSpeed;
    public int LevelMaxSticks;
    public int LevelMoneyForEnter;
    public int LevelMoneyForCloth;

    private float _speed;
    private int _maxSticks;
    private int _moneyForEnter;
    private int _moneyForCloth;
    
    private void Awake()
    {
        Instance = this;
    }

    public void UpdateValue()
    {
        // A setting that GetSetting answers null for (unavailable or maxed) keeps its last value.
        _speed = GetSetting(0)?.valueMultiplier ?? _speed;
        // The casts truncate, so a multiplier of 2.7 gives 2.
        _maxSticks = (int)(GetSetting(1)?.valueMultiplier ?? _maxSticks);
        _moneyForEnter = (int)(GetSetting(2)?.valueMultiplier ?? _moneyForEnter);

        if (_moneyForCloth >= 0)
        {
            _moneyForCloth = (int)(GetSetting(3)?.valueMultiplier ?? _moneyForCloth);
        }
    }

    public void Upgrade(int index)
    {
        switch (index)
        {
            case 0:
                LevelSpeed++;
                break;
            case 1:
                LevelMaxSticks++;
                break;
            case 2:
                LevelMoneyForEnter++;
                break;
        }
        // Any other index changes no level but still refreshes the cached values.
        UpdateValue();
    }

    public UpgradeItem GetSetting(int index, int startIndex = 0)
    {
        GetLevel(index);

        // Null cases are speed at level 0, max sticks at level 4 and cloth money at level 20.
        // UpdateValue then keeps the old value, and UpgradeButton treats the upgrade as maxed.
        if (index == 0 && LevelSpeed==0)
        {
            return null;
        }
        if (index == 1 && LevelMaxSticks==4)
        {
            return null;
        }
        if (index == 3 && LevelMoneyForCloth==20)
        {
            return null;
        }
      
        
        
        // Index is the sum of all four levels minus 5, plus startIndex; e.g. levels 1, 4, 2, 0 give
        // item 2 for startIndex 0.
        UpgradeItem item = upgradeConfig.upgradeItems[LevelSpeed + LevelMaxSticks - 4 + LevelMoneyForEnter + 1 - 2 + LevelMoneyForCloth + startIndex];
        if (startIndex == index)
        {
            return item;
        }
        // Returns once startIndex equals index; until then each item's nextUpgradeIndex gives the
        // next startIndex.
        return GetSetting(index,item.nextUpgradeIndex);
    }

    /// <summary>
    /// Any other index gives level 0.
    /// </summary>
    public int GetLevel(int index)
    {
        return index switch
        {
            0 => LevelSpeed,
            1 => LevelMaxSticks,
            2 => LevelMoneyForEnter,
            3 => LevelMoneyForCloth,
            _ => 0
        };
    }
}
