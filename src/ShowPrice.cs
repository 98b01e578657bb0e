/*
 * Shows objectActive while a collider tagged PlayerZoneMoney is inside this trigger and hides it
 * on exit. Entering also calls OpenZone on the UpgradeCloth found in a parent.
 */
using UnityEngine;

public class ShowPrice : MonoBehaviour
{
    [SerializeField] GameObject objectActive;
    private UpgradeCloth _upgradeCloth;

    private void Start()
    {
        _upgradeCloth=GetComponentInParent<UpgradeCloth>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerZoneMoney")
        {
            _upgradeCloth.OpenZone();
            objectActive.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerZoneMoney")
        {
            objectActive.SetActive(false);
        }
    }
}
