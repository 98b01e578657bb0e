/*
 * Subscribes every listed upgrade button to money changes once, at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpdateValue : MonoBehaviour
{
    public List<UpgradeButton> upgradeButtons;
    
    private void Start()
    {
        upgradeButtons.ForEach(x => x.SubscribeToChangedMoney());
    }
}
